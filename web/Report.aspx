<%@ Page Language="C#" Inherits="Report" %>
<html>
<head><title>举报信息</title></head>
<body>
<h1>举报信息</h1>
<form method="post" action="Report.aspx">
<p>信息地址: <input type="text" name="titletext" size="60" value="<%= HttpUtility.HtmlAttributeEncode(url) %>" /></p>
<p>举报内容:<br /><textarea name="comment" rows="5" cols="60"></textarea></p>
<p><input type="submit" value="举报" /></p>
</form>
<p><a href="default.aspx">首页</a></p>
</body>
</html>
