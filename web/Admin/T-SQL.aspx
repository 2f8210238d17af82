<%@ Page Language="C#" Inherits="Admin_T_SQL" %>
<html>
<head><title>T-SQL</title></head>
<body>
<h1>执行T-SQL</h1>
<form method="post" action="T-SQL.aspx">
<p><textarea name="tsql" rows="10" cols="80"></textarea></p>
<p><input type="submit" value="执行" /></p>
</form>
</body>
</html>
