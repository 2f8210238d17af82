<%@ Page Language="C#" Inherits="Admin_index_main" %>
<html>
<head><title>管理首页</title></head>
<body>
<h1>管理首页</h1>
<ul>
<li><a href="../auditing.aspx">待审核信息</a>: <%= sum[0] %></li>
<li><a href="../Report.aspx">举报</a>: <%= sum[1] %></li>
<li><a href="../ExpiredInfo.aspx">过期信息</a>: <%= sum[2] %></li>
</ul>
</body>
</html>
