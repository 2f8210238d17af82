<%@ Page Language="C#" Inherits="Admin_index_left" %>
<html>
<head><title>菜单</title></head>
<body>
<p>管理员: <%= admin == null ? "" : admin.UserName %></p>
<ul>
<li><a href="main.aspx" target="main">管理首页</a></li>
<li><a href="../addinfo.aspx" target="main">添加信息</a></li>
<li><a href="../infolist.aspx" target="main">信息列表</a></li>
<li><a href="../auditing.aspx" target="main">审核信息</a></li>
<li><a href="../ExpiredInfo.aspx" target="main">过期信息</a></li>
<li><a href="../topinfo.aspx" target="main">推荐信息</a></li>
<li><a href="../Report.aspx" target="main">举报</a></li>
<li><a href="../MakeHtml.aspx" target="main">生成静态页</a></li>
<li><a href="../adminlist.aspx" target="main">管理员列表</a></li>
<li><a href="../addadmin.aspx" target="main">添加管理员</a></li>
<li><a href="../passadmin.aspx" target="main">修改密码</a></li>
<li><a href="../T-SQL.aspx" target="main">T-SQL</a></li>
<li><a href="../Leave.aspx" target="_top">退出</a></li>
</ul>
</body>
</html>
