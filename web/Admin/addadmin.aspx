<%@ Page Language="C#" Inherits="Admin_addadmin" %>
<html>
<head><title>添加管理员</title></head>
<body>
<h1>添加管理员</h1>
<form method="post" action="addadmin.aspx">
<p>用户名: <input type="text" name="username" /></p>
<p>密码: <input type="password" name="password" /></p>
<p>权限: <label><input type="checkbox" name="Competence" value="1" checked="checked" /> 信息管理</label>
<label><input type="checkbox" name="Competence" value="2" /> 管理员和T-SQL</label></p>
<p><input type="submit" value="添加" /></p>
</form>
</body>
</html>
