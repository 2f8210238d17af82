<%@ Page Language="C#" Inherits="Admin_AdminList" %>
<html>
<head><title>管理员列表</title></head>
<body>
<h1>管理员列表</h1>
<p><a href="addadmin.aspx">添加管理员</a></p>
<table border="1">
<tr><th>Id</th><th>用户名</th><th>权限</th><th>建立日期</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# Eval("Id") %></td><td><%# Eval("UserName") %></td><td><%# Eval("Competence") %></td><td><%# Eval("CreateDate") %></td>
<td><a href="editadmin.aspx?id=<%# Eval("Id") %>">修改</a> <a href="adminlist.aspx?id=<%# Eval("Id") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><asp:HyperLink ID="HyperLink1" runat="server">首页</asp:HyperLink> <asp:HyperLink ID="HyperLink2" runat="server">上一页</asp:HyperLink>
<asp:HyperLink ID="HyperLink3" runat="server">下一页</asp:HyperLink> <asp:HyperLink ID="HyperLink4" runat="server">尾页</asp:HyperLink> <%= pagestrshow %></p>
</body>
</html>
