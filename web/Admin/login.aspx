<%@ Page Language="C#" Inherits="Admin_login" %>
<html>
<head><title>管理登录</title></head>
<body>
<h1>管理登录</h1>
<form method="post" action="login.aspx">
<p>用户名: <input type="text" name="userid" /></p>
<p>密码: <input type="password" name="pwd" /></p>
<p><input type="submit" value="登录" /></p>
</form>
</body>
</html>
