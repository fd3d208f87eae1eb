<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Help_Custom" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>定制服务</title></head>
<body>
<h2>定制服务</h2>
<form method="post" action="Help_Custom.aspx">
<p>服务项目：<select name="serviceobj_select"><option value="模板定制">模板定制</option><option value="功能定制">功能定制</option><option value="网站建设">网站建设</option><option value="其他">其他</option></select></p>
<p>需求说明：<textarea name="content_txt" rows="6" cols="60"></textarea></p>
<p>联系方式：<input type="text" name="contact_text" size="40" /></p>
<p><input type="submit" value="提交" /></p>
</form>
</body>
</html>
