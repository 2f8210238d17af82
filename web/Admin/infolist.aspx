<%@ Page Language="C#" Inherits="Admin_InfoList" %>
<html>
<head><title>信息列表</title></head>
<body>
<h1>信息列表</h1>
<p><a href="infolist.aspx">全部</a>
<% for (int m = 0; m < 8; m++) { %><a href="infolist.aspx?menuid=<%= m %>"><%= fo.MenuStr(m) %></a> <% } %></p>
<form method="post" action="infolist.aspx">标题: <input type="text" name="searchText" /> <input type="submit" value="搜索" /></form>
<table border="1">
<tr><th>Id</th><th>标题</th><th>栏目</th><th>日期</th><th>浏览</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# Eval("Id") %></td><td><a href="../Info/027<%# Eval("Id") %>.html"><%# Eval("InfoTitle") %></a></td>
<td><%# fo.MenuStr(Convert.ToInt32(Eval("InfoMenu"))) %> / <%# fo.ClassStr(Convert.ToInt32(Eval("InfoClass")), Convert.ToInt32(Eval("InfoMenu"))) %></td>
<td><%# Eval("InfoDate") %></td><td><%# Eval("InfoClick") %></td>
<td><a href="make.aspx?id=<%# Eval("Id") %>">生成</a> <a href="editinfo.aspx?id=<%# Eval("Id") %>">修改</a>
<a href="delete.aspx?TableName=[027_InfoList]&id=<%# Eval("Id") %>&url=infolist.aspx">删除</a> <a href="infolist.aspx?top=<%# Eval("Id") %>">推荐</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><asp:HyperLink ID="HyperLink1" runat="server">首页</asp:HyperLink> <asp:HyperLink ID="HyperLink2" runat="server">上一页</asp:HyperLink>
<asp:HyperLink ID="HyperLink3" runat="server">下一页</asp:HyperLink> <asp:HyperLink ID="HyperLink4" runat="server">尾页</asp:HyperLink> <%= pagestrshow %></p>
</body>
</html>
