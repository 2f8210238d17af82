<%@ Page Language="C#" Inherits="Admin_index_out" ValidateRequest="false" %>
<html>
<head><title>提示</title></head>
<body>
<p><%= msg %></p>
<p><a href="../<%= URL %>">继续</a></p>
</body>
</html>
