<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Site_Tag_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑Tag" : "添加Tag" %></title></head>
<body>
<h2><%= com == "alter" ? "编辑Tag" : "添加Tag" %></h2>
<p><a href="Site_Tag.aspx">Tag标签</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="Site_Tag_Control.aspx?com=<%= com %>&amp;tagid=<%= tagid %>&amp;tagname=<%= HttpUtility.UrlEncode(tagname) %>" onsubmit="return !taken">
<p>Tag名称：<input type="text" name="tagName_text" id="tagName_text" value="<%= HttpUtility.HtmlAttributeEncode(_tagName) %>" onblur="checkTag()" /></p>
<p>链接地址：<input type="text" name="tagUrl_txt" size="60" value="<%= HttpUtility.HtmlAttributeEncode(_tagUrl) %>" /></p>
<p>颜色：<input type="hidden" name="tagColor_hide" id="tagColor_hide" value="<%= HttpUtility.HtmlAttributeEncode(_tagColor) %>" /><input type="color" value="<%= _tagColor == "" ? "#000000" : HttpUtility.HtmlAttributeEncode(_tagColor) %>" onchange="document.getElementById('tagColor_hide').value = this.value" />
 <label><input type="checkbox" name="tagIsbold_chk" value="0"<%= _tagIsBlod ? " checked" : "" %> />加粗</label></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
var taken = false, oldName = "<%= HttpUtility.JavaScriptStringEncode(_tagName) %>";
function checkTag() { var n = document.getElementById("tagName_text").value; if (n == "" || n == oldName) { taken = false; document.getElementById("msg").innerHTML = ""; return; } ajax("Ajax/Tag.ashx", "com=istag&tagname=" + encodeURIComponent(n), function (r) { taken = r == "1"; document.getElementById("msg").innerHTML = taken ? "该Tag已存在!" : ""; }); }
</script>
</body>
</html>
