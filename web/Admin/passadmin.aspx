<%@ Page Language="C#" Inherits="Admin_passadmin" %>
<html>
<head><title>修改密码</title></head>
<body>
<h1>修改密码</h1>
<form method="post" action="passadmin.aspx">
<p>用户名: <input type="text" name="username" readonly="readonly" value="<%= admin == null ? "" : HttpUtility.HtmlAttributeEncode(admin.UserName) %>" /></p>
<p>新密码: <input type="password" name="password" /></p>
<p><input type="submit" value="修改" /></p>
</form>
</body>
</html>
