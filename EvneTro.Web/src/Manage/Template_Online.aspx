<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Template_Online" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>在线模板</title></head>
<body>
<h2>在线模板</h2>
<p><a href="Template_Manage.aspx">模板管理</a></p>
<p class="msg" id="msg" style="color:#c00">正在读取模板列表...</p>
<table border="1" cellspacing="0" cellpadding="4">
<thead><tr><th>名称</th><th>作者</th><th>版本</th><th>类型</th><th>颜色</th><th>说明</th><th>价格</th><th>更新</th><th>操作</th></tr></thead>
<tbody id="list"></tbody>
</table>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function say(t) { document.getElementById("msg").innerHTML = t; }
function esc(s) { var d = document.createElement("div"); d.appendChild(document.createTextNode(s == null ? "" : s)); return d.innerHTML; }
var items = [];
function install(i) { say("正在安装 " + esc(items[i].name) + "..."); ajax("Ajax/TemplateDispose.ashx", "com=installtemplate&filename=" + encodeURIComponent(items[i].filename) + "&downloadurl=" + encodeURIComponent(items[i].downloadurl), function (r) { say(r == "1" ? "安装成功! 到模板管理中设为默认即可使用。" : "安装失败!"); }); }
ajax("Ajax/TemplateDispose.ashx", "com=geteoyootemplate", function (r) {
  try { items = JSON.parse(r); } catch (e) { say("读取模板列表失败!"); return; }
  var html = "";
  for (var i = 0; i < items.length; i++) { var t = items[i]; html += "<tr><td>" + esc(t.name) + "</td><td>" + esc(t.author) + "</td><td>" + esc(t.edition) + "</td><td>" + esc(t.type) + "</td><td>" + esc(t.color) + "</td><td>" + esc(t.intro) + "</td><td>" + esc(t.price) + "</td><td>" + esc(t.updatetime) + "</td><td><a href=\"" + esc(t.demourl) + "\" target=\"_blank\">演示</a> <input type=\"button\" value=\"安装\" onclick=\"install(" + i + ")\" /></td></tr>"; }
  document.getElementById("list").innerHTML = html; say(items.length ? "" : "暂无模板");
});
</script>
</body>
</html>
