<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Site_Watermark" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>水印设置</title></head>
<body>
<h2>水印设置</h2>
<p><a href="Site_BaseConfig.aspx">站点配置</a></p>
<form method="post" action="Site_Watermark.aspx">
<p><label><input type="checkbox" name="switch_chk" value="1"<%= _switch == "1" ? " checked" : "" %> />开启水印</label></p>
<p>水印类型：<select name="type_select"><option value="0"<%= _type == "1" ? "" : " selected" %>>文字水印</option><option value="1"<%= _type == "1" ? " selected" : "" %>>图片水印</option></select></p>
<p>水印文字：<input type="text" name="text_txt" value="<%= HttpUtility.HtmlAttributeEncode(_text) %>" /></p>
<p>文字大小：<select name="size_select">
<% foreach (int n in new int[] { 10, 12, 14, 16, 18, 20, 24, 28, 32, 36 }) { %><option value="<%= n %>"<%= n.ToString() == _size ? " selected" : "" %>><%= n %></option><% } %>
</select></p>
<p>水印图片：<input type="text" name="png_txt" value="<%= HttpUtility.HtmlAttributeEncode(_png) %>" /></p>
<p>透明度：<select name="alpha_select">
<% for (int n = 1; n <= 10; n++) { %><option value="<%= n %>"<%= n.ToString() == _alpha ? " selected" : "" %>><%= n * 10 %>%</option><% } %>
</select></p>
<p>水印位置：<% for (int n = 1; n <= 9; n++) { %><label><input type="radio" name="location" value="<%= n %>"<%= n.ToString() == _location ? " checked" : "" %> /><%= n %></label> <% if (n % 3 == 0) { %><br /><% } } %></p>
<p>缩略图宽：<input type="text" name="swidth_txt" value="<%= HttpUtility.HtmlAttributeEncode(_sWidth) %>" /> 高：<input type="text" name="sheight_txt" value="<%= HttpUtility.HtmlAttributeEncode(_sHeight) %>" /></p>
<p>缩略方式：<select name="stype_select">
<% foreach (string[] o in new string[][] { new string[] { "Cut", "裁剪" }, new string[] { "HW", "指定宽高(变形)" }, new string[] { "W", "指定宽" }, new string[] { "H", "指定高" } }) { %><option value="<%= o[0] %>"<%= o[0] == _sType ? " selected" : "" %>><%= o[1] %></option><% } %>
</select></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
