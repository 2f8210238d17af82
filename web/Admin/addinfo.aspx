<%@ Page Language="C#" Inherits="Admin_AddInfo" %>
<html>
<head><title>添加信息</title></head>
<body>
<h1>添加信息</h1>
<form method="post" action="addinfo.aspx">
<p>标题: <input type="text" name="titletext" size="60" /></p>
<p>栏目: <select name="selectMenu">
<option value="0">房屋</option><option value="1">招聘</option><option value="2">求职</option><option value="3">二手</option>
<option value="4">车辆</option><option value="5">服务</option><option value="6">交友</option><option value="7">其他</option>
</select>
类别: <select name="selectClass"><option value="0">出租 / 全职 / 出售 / 家政 / 征友 / 综合</option><option value="1">出售 / 兼职 / 求购 / 维修 / 活动 / 杂项</option></select></p>
<p>地区: <select name="Address"><option value="0">东城</option><option value="1">西城</option><option value="2">南城</option><option value="3">北城</option></select>
有效期(天): <input type="text" name="day" size="4" value="30" /></p>
<p>联系方式: <input type="text" name="conttype" size="40" /></p>
<p>内容:<br /><textarea name="comment" rows="8" cols="60"></textarea></p>
<p><input type="submit" value="添加" /></p>
</form>
</body>
</html>
