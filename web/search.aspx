<%@ Page Language="C#" Inherits="search" %>
<%@ Import Namespace="System.Data" %>
<html>
<head><title>搜索</title></head>
<body>
<p><a href="default.aspx">首页</a> &gt;&gt; <%= address %></p>
<table>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><a href="Info/027<%# Eval("Id") %>.html"><%# string.IsNullOrEmpty(Value) ? Eval("InfoTitle") : StringStr.SearchTitleColor(Eval("InfoTitle").ToString(), Value) %></a></td><td><%# Eval("InfoDate") %></td><td><%# read.LocalStr(Convert.ToInt32(Eval("InfoLocal"))) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><asp:HyperLink ID="HyperLink1" runat="server">首页</asp:HyperLink> <asp:HyperLink ID="HyperLink2" runat="server">上一页</asp:HyperLink>
<asp:HyperLink ID="HyperLink3" runat="server">下一页</asp:HyperLink> <asp:HyperLink ID="HyperLink4" runat="server">尾页</asp:HyperLink> <%= pagestrshow %></p>
<h2>推荐信息</h2>
<ul>
<% foreach (DataRow r in TopTable.Rows) { %><li><a href="Info/027<%= r["Id"] %>.html"><%= r["InfoTitle"] %></a></li><% } %>
</ul>
<h2>热门信息</h2>
<ul>
<% foreach (DataRow r in HotTable.Rows) { %><li><a href="Info/027<%= r["Id"] %>.html"><%= r["InfoTitle"] %></a> (<%= r["InfoClick"] %>)</li><% } %>
</ul>
</body>
</html>
