<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Help_Suggestions" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>意见建议</title></head>
<body>
<h2>意见建议</h2>
<form method="post" action="Help_Suggestions.aspx">
<p>建议内容：<textarea name="content_txt" rows="6" cols="60"></textarea></p>
<p>联系方式：<input type="text" name="contact_text" size="40" /></p>
<p><input type="submit" value="提交" /></p>
</form>
</body>
</html>
