<%@ Page Language="C#" Inherits="Admin_Report" %>
<html>
<head><title>举报</title></head>
<body>
<h1>举报</h1>
<table border="1">
<tr><th>Id</th><th>信息地址</th><th>举报内容</th><th>日期</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# Eval("Id") %></td><td><a href="<%# Eval("InfoURL") %>"><%# Eval("InfoURL") %></a></td><td><%# Eval("ReportComment") %></td><td><%# Eval("ReportDate") %></td>
<td><a href="delete.aspx?TableName=[027_InfoReport]&id=<%# Eval("Id") %>&url=Report.aspx">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><asp:HyperLink ID="HyperLink1" runat="server">首页</asp:HyperLink> <asp:HyperLink ID="HyperLink2" runat="server">上一页</asp:HyperLink>
<asp:HyperLink ID="HyperLink3" runat="server">下一页</asp:HyperLink> <asp:HyperLink ID="HyperLink4" runat="server">尾页</asp:HyperLink> <%= pagestrshow %></p>
</body>
</html>
