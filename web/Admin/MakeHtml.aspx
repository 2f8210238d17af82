<%@ Page Language="C#" Inherits="Admin_MakeHtml" %>
<html>
<head><title>生成静态页</title></head>
<body>
<h1>生成静态页</h1>
<p><a href="make.aspx?all=1">生成全部信息</a></p>
<p>按栏目: <a href="make.aspx?class=0">房屋</a> <a href="make.aspx?class=1">招聘</a> <a href="make.aspx?class=2">求职</a> <a href="make.aspx?class=3">二手</a>
<a href="make.aspx?class=4">车辆</a> <a href="make.aspx?class=5">服务</a> <a href="make.aspx?class=6">交友</a> <a href="make.aspx?class=7">其他</a></p>
<form method="get" action="make.aspx">按编号: <input type="text" name="id" size="6" /> <input type="submit" value="生成" /></form>
</body>
</html>
