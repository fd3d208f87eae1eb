<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Template_DiyFile" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>编辑模板文件</title></head>
<body>
<h2>编辑模板文件 (<%= HttpUtility.HtmlEncode(EvneTro.CoreCalls.GetSiteConfig.siteConfigTemplate.ToString()) %>)</h2>
<p><a href="Template_Manage.aspx">模板管理</a> <a href="Template_Backup.aspx">模板备份</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<table><tr><td valign="top" id="tree"><%= getTemplateTree %></td>
<td valign="top"><p>文件：<span id="fileName"></span> <a id="backupLink" href="#" style="display:none">备份并下载</a></p>
<p><textarea id="code" rows="30" cols="100"></textarea></p>
<p><input type="button" value="保存" onclick="save()" /></p></td></tr></table>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function say(t) { document.getElementById("msg").innerHTML = t; }
var current = "";
function openFile(path, name) {
  ajax("Ajax/TemplateDispose.ashx", "com=gettemplatefile&filename=" + encodeURIComponent(path), function (r) {
    current = path; document.getElementById("code").value = r; document.getElementById("fileName").innerHTML = name; say("");
    var b = document.getElementById("backupLink"); b.style.display = ""; b.href = "Template_DiyFile.aspx?file=" + encodeURIComponent(name) + "&path=" + encodeURIComponent(path);
  });
}
function save() { if (current == "") { say("请先选择文件!"); return; } ajax("Ajax/TemplateDispose.ashx", "com=settemplatefile&filename=" + encodeURIComponent(current) + "&code=" + encodeURIComponent(document.getElementById("code").value), function (r) { say(r == "1" ? "保存成功!" : "保存失败!"); }); }
var links = document.getElementById("tree").getElementsByTagName("a");
for (var i = 0; i < links.length; i++) links[i].onclick = function () { openFile(this.getAttribute("href"), this.innerHTML); return false; };
</script>
</body>
</html>
