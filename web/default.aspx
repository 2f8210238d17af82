<%@ Page Language="C#" Inherits="_Default" %>
<%@ Import Namespace="System.Data" %>
<html>
<head><title>分类信息</title></head>
<body>
<h1>分类信息</h1>
<form method="get" action="search.aspx">
<input type="text" name="search" /> <input type="submit" value="搜索" />
</form>
<p><a href="post.html">发布信息</a> | <a href="Report.aspx">举报</a> | <a href="Admin/login.aspx">管理</a></p>
<h2>栏目</h2>
<ul>
<% for (int i = 0; i < Menu.Length; i++) { %>
<li><a href="list.aspx?t=<%= i %>,-1"><%= read.MenuStr(i) %></a> (<%= Menu[i] %>)</li>
<% } %>
</ul>
<h2>最新信息</h2>
<ul>
<% foreach (DataRow r in Newtable.Rows) { %>
<li><a href="Info/027<%= r["Id"] %>.html"><%= StringStr.getStringToStr(r["InfoTitle"].ToString(), 30) %></a> <%= r["InfoDate"] %></li>
<% } %>
</ul>
<h2>推荐信息</h2>
<ul>
<% foreach (DataRow r in Toptable.Rows) { %>
<li><a href="Info/027<%= r["Id"] %>.html"><%= StringStr.getStringToStr(r["InfoTitle"].ToString(), 30) %></a></li>
<% } %>
</ul>
<h2>热门信息</h2>
<ul>
<% foreach (DataRow r in Hottable.Rows) { %>
<li><a href="Info/027<%= r["Id"] %>.html"><%= StringStr.getStringToStr(r["InfoTitle"].ToString(), 30) %></a> (<%= r["InfoClick"] %>)</li>
<% } %>
</ul>
</body>
</html>
