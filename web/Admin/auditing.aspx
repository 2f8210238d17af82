<%@ Page Language="C#" Inherits="Admin_Auditing" %>
<html>
<head><title>审核信息</title></head>
<body>
<h1>待审核信息</h1>
<table border="1">
<tr><th>Id</th><th>标题</th><th>栏目</th><th>内容</th><th>日期</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# Eval("Id") %></td><td><%# Eval("InfoTitle") %></td>
<td><%# fo.MenuStr(Convert.ToInt32(Eval("InfoMenu"))) %> / <%# fo.ClassStr(Convert.ToInt32(Eval("InfoClass")), Convert.ToInt32(Eval("InfoMenu"))) %></td>
<td><%# Eval("InfoComment") %></td><td><%# Eval("InfoDate") %></td><td><a href="auditing.aspx?c=<%# Eval("Id") %>">审核</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><asp:HyperLink ID="HyperLink1" runat="server">首页</asp:HyperLink> <asp:HyperLink ID="HyperLink2" runat="server">上一页</asp:HyperLink>
<asp:HyperLink ID="HyperLink3" runat="server">下一页</asp:HyperLink> <asp:HyperLink ID="HyperLink4" runat="server">尾页</asp:HyperLink> <%= pagestrshow %></p>
</body>
</html>
