<%@ Page Language="C#" Inherits="Admin_TopInfo" %>
<html>
<head><title>推荐信息</title></head>
<body>
<h1>推荐信息</h1>
<table border="1">
<tr><th>Id</th><th>标题</th><th>日期</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# Eval("Id") %></td><td><a href="../Info/027<%# Eval("Id") %>.html"><%# Eval("InfoTitle") %></a></td><td><%# Eval("InfoDate") %></td><td><a href="topinfo.aspx?dow=<%# Eval("Id") %>">取消推荐</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><asp:HyperLink ID="HyperLink1" runat="server">首页</asp:HyperLink> <asp:HyperLink ID="HyperLink2" runat="server">上一页</asp:HyperLink>
<asp:HyperLink ID="HyperLink3" runat="server">下一页</asp:HyperLink> <asp:HyperLink ID="HyperLink4" runat="server">尾页</asp:HyperLink> <%= pagestrshow %></p>
</body>
</html>
