<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Bottom_Manage_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑底部链接" : "添加底部链接" %></title></head>
<body>
<h2><%= com == "alter" ? "编辑底部链接" : "添加底部链接" %></h2>
<p><a href="Bottom_Manage.aspx">底部链接</a></p>
<form method="post" action="Bottom_Manage_Control.aspx?com=<%= com %>&amp;bid=<%= bid %>">
<p>名称：<input type="text" name="bottomTitle_txt" value="<%= HttpUtility.HtmlAttributeEncode(_bottomName) %>" /></p>
<p>链接地址：<input type="text" name="bottomUrl_txt" size="60" value="<%= HttpUtility.HtmlAttributeEncode(_bottomUrl) %>" /></p>
<p>打开方式：<label><input type="radio" name="bottomLinkTarget_radio" value="0"<%= _bottomTarget ? "" : " checked" %> />本窗口</label> <label><input type="radio" name="bottomLinkTarget_radio" value="1"<%= _bottomTarget ? " checked" : "" %> />新窗口</label></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
