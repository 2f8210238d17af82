<%@ Page Language="C#" Inherits="Admin_ExpiredInfo" %>
<html>
<head><title>过期信息</title></head>
<body>
<h1>过期信息</h1>
<p><a href="delete.aspx?type=all&url=ExpiredInfo.aspx">删除全部过期信息</a></p>
<table border="1">
<tr><th>Id</th><th>标题</th><th>日期</th><th>有效期(天)</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# Eval("Id") %></td><td><a href="../Info/027<%# Eval("Id") %>.html"><%# Eval("InfoTitle") %></a></td><td><%# Eval("InfoDate") %></td><td><%# Eval("InfoDay") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><asp:HyperLink ID="HyperLink1" runat="server">首页</asp:HyperLink> <asp:HyperLink ID="HyperLink2" runat="server">上一页</asp:HyperLink>
<asp:HyperLink ID="HyperLink3" runat="server">下一页</asp:HyperLink> <asp:HyperLink ID="HyperLink4" runat="server">尾页</asp:HyperLink> <%= pagestrshow %></p>
</body>
</html>
