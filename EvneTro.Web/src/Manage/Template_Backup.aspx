<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Template_Backup" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>模板备份</title></head>
<body>
<h2>模板备份</h2>
<p><a href="Template_Manage.aspx">模板管理</a> <a href="Template_DiyFile.aspx">编辑模板文件</a></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>文件名</th><th>大小</th><th>时间</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in getTemplateFileList.Rows) { %>
<tr><td class="filename"><%= HttpUtility.HtmlEncode(dr["filename"]) %></td><td><%= EvneTro.Common.Utils.FormatLength(long.Parse(dr["filesize"].ToString())) %></td><td><%= dr["addtime"] %></td>
<td><a href="Template_Backup.aspx?filename=<%= HttpUtility.UrlEncode(dr["filename"].ToString()) %>">下载</a>
<input type="button" value="删除" onclick="del('<%= HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["filename"].ToString())) %>')" /></td></tr>
<% } %>
</table>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function del(f) { if (!confirm("确定删除备份 " + f + " ?")) return; ajax("Ajax/TemplateDispose.ashx", "com=deltemplatebackup&filepath=" + encodeURIComponent(f), function (r) { if (r == "1") location.reload(); else alert("删除失败!"); }); }
</script>
</body>
</html>
