<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Module_Page" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>单页模型配置</title></head>
<body>
<h2>单页模型配置</h2>
<p><a href="Module_Home.aspx">模型概览</a></p>
<form method="post" action="Module_Page.aspx">
<p><label><input type="checkbox" name="isclick_chk" value="1"<%= _isclick ? " checked" : "" %> />统计点击</label></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
