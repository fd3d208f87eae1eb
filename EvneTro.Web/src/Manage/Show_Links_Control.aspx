<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Show_Links_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑友情链接" : "添加友情链接" %></title></head>
<body>
<h2><%= com == "alter" ? "编辑友情链接" : "添加友情链接" %></h2>
<p><a href="Show_Links.aspx">友情链接</a></p>
<form method="post" action="Show_Links_Control.aspx?com=<%= com %>&amp;linkid=<%= linkid %>">
<p>链接类型：<label><input type="radio" name="siteLinkType_radio" value="1"<%= _linksLogo == "" ? " checked" : "" %> />文字链接</label> <label><input type="radio" name="siteLinkType_radio" value="0"<%= _linksLogo == "" ? "" : " checked" %> />图片链接</label></p>
<p>Logo：<input type="hidden" name="siteLinkLogo_hide" id="siteLinkLogo_hide" value="<%= HttpUtility.HtmlAttributeEncode(_linksLogo) %>" />
<img id="logoImg" src="<%= _linksLogo == "" ? "" : "/Upload/Link/" + HttpUtility.HtmlAttributeEncode(_linksLogo) %>" alt="" height="31" />
<input type="file" id="logoFile" /> <input type="button" value="上传" onclick="upload()" /></p>
<p>网站名称：<input type="text" name="siteLinkName_txt" value="<%= HttpUtility.HtmlAttributeEncode(_linksName) %>" /></p>
<p>网站地址：<input type="text" name="siteLinkUrl_txt" size="60" value="<%= HttpUtility.HtmlAttributeEncode(_linksUrl) %>" /></p>
<p>打开方式：<label><input type="radio" name="siteLinkTarget_radio" value="0"<%= _linksTarget ? "" : " checked" %> />本窗口</label> <label><input type="radio" name="siteLinkTarget_radio" value="1"<%= _linksTarget ? " checked" : "" %> />新窗口</label></p>
<p>网站简介：<textarea name="siteLinkIntro_txt" rows="3" cols="60"><%= HttpUtility.HtmlEncode(_linksIntro) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
function upload() { var f = document.getElementById("logoFile").files[0]; if (!f) return; var d = new FormData(); d.append("com", "uploadlinklogo"); d.append("linkid", "<%= linkid %>"); d.append("pastpic", document.getElementById("siteLinkLogo_hide").value); d.append("Filedata", f);
  var x = new XMLHttpRequest(); x.open("POST", "Ajax/SwfUpload.ashx", true); x.onreadystatechange = function () { if (x.readyState == 4 && x.responseText != "") { document.getElementById("siteLinkLogo_hide").value = x.responseText; document.getElementById("logoImg").src = "/Upload/Link/" + x.responseText; } }; x.send(d); }
</script>
</body>
</html>
