<%@ Page Language="C#" Inherits="Admin_editadmin" %>
<html>
<head><title>修改管理员</title></head>
<body>
<h1>修改管理员</h1>
<% if (table.Rows.Count > 0) { %>
<form method="post" action="editadmin.aspx?id=<%= table.Rows[0]["Id"] %>">
<p>用户名: <input type="text" name="username" readonly="readonly" value="<%= HttpUtility.HtmlAttributeEncode(table.Rows[0]["UserName"].ToString()) %>" /></p>
<p>新密码: <input type="password" name="password" /> (留空则不修改)</p>
<p>权限: <label><input type="checkbox" name="Competence" value="1" <%= Array.IndexOf(array, "1") >= 0 ? "checked=\"checked\"" : "" %> /> 信息管理</label>
<label><input type="checkbox" name="Competence" value="2" <%= Array.IndexOf(array, "2") >= 0 ? "checked=\"checked\"" : "" %> /> 管理员和T-SQL</label></p>
<p><input type="submit" value="保存" /></p>
</form>
<% } %>
</body>
</html>
