<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Template_Manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>模板管理</title></head>
<body>
<h2>模板管理</h2>
<p><a href="Template_DiyFile.aspx">编辑模板文件</a> <a href="Template_Backup.aspx">模板备份</a> <a href="Template_Online.aspx">在线模板</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<p>安装模板：<input type="file" id="templateFile" accept=".template" /> <input type="button" value="上传并安装" onclick="upload()" /></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>预览</th><th>名称</th><th>目录</th><th>作者</th><th>版本</th><th>类型</th><th>颜色</th><th>说明</th><th>价格</th><th>更新</th><th>操作</th></tr>
<% string current = EvneTro.CoreCalls.GetSiteConfig.siteConfigTemplate.ToString(); foreach (System.Data.DataRow dr in templateDatList.Rows) { bool isDefault = dr["directory"].ToString() == current; %>
<tr class="<%= isDefault ? "default" : "" %>"><td><img src="<%= HttpUtility.HtmlAttributeEncode(dr["pic"].ToString()) %>" width="120" height="90" alt="" /></td>
<td class="name"><%= HttpUtility.HtmlEncode(dr["name"]) %><%= isDefault ? " (默认)" : "" %></td><td class="directory"><%= HttpUtility.HtmlEncode(dr["directory"]) %></td><td><%= HttpUtility.HtmlEncode(dr["author"]) %></td><td><%= HttpUtility.HtmlEncode(dr["edition"]) %></td><td><%= HttpUtility.HtmlEncode(dr["type"]) %></td><td><%= HttpUtility.HtmlEncode(dr["color"]) %></td><td class="intro"><%= HttpUtility.HtmlEncode(dr["intro"]) %></td><td><%= HttpUtility.HtmlEncode(dr["price"]) %></td><td><%= HttpUtility.HtmlEncode(dr["updatetime"]) %></td>
<td><% if (!isDefault) { %><input type="button" value="设为默认" onclick="setDefault('<%= HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["directory"].ToString())) %>')" /> <% } %>
<a href="<%= HttpUtility.HtmlAttributeEncode(dr["demourl"].ToString()) %>" target="_blank">演示</a>
<a href="Template_Manage.aspx?filename=<%= HttpUtility.UrlEncode(dr["directory"].ToString()) %>.template&amp;directory=<%= HttpUtility.UrlEncode(dr["directory"].ToString()) %>&amp;directorypath=<%= HttpUtility.UrlEncode(dr["path"].ToString()) %>">下载</a>
<% if (!isDefault) { %><input type="button" value="删除" onclick="del('<%= HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["path"].ToString())) %>', '<%= HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["name"].ToString())) %>')" /><% } %></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); if (typeof data == "string") x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function say(t) { document.getElementById("msg").innerHTML = t; }
function setDefault(dir) { ajax("Ajax/TemplateDispose.ashx", "com=setdefaulttemplate&templatename=" + encodeURIComponent(dir), function (r) { if (r == "1") location.reload(); else say("设置失败!"); }); }
function del(path, name) { if (!confirm("确定删除模板 " + name + " ? 模板文件将全部删除!")) return; ajax("Ajax/TemplateDispose.ashx", "com=deltemplate&filepath=" + encodeURIComponent(path) + "&title=" + encodeURIComponent(name), function (r) { if (r == "1") location.reload(); else say("删除失败!"); }); }
function upload() {
  var f = document.getElementById("templateFile").files[0]; if (!f) { say("请选择模板文件!"); return; }
  var data = new FormData(); data.append("com", "uploadtemplate"); data.append("Filedata", f);
  say("正在安装..."); ajax("Ajax/SwfUpload.ashx", data, function (r) { if (r == "1") location.reload(); else say("安装失败!"); });
}
</script>
</body>
</html>
