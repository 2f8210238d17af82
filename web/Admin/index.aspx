<%@ Page Language="C#" Inherits="Admin_index" %>
<html>
<head><title>管理</title></head>
<frameset cols="200,*">
<frame src="index/left.aspx" name="left" />
<frame src="index/main.aspx" name="main" />
</frameset>
</html>
