<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Data_BackupRestore" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>备份还原</title></head>
<body>
<h2>备份还原</h2>
<p class="msg" id="msg" style="color:#c00"></p>
<p>备份文件名：<input type="text" id="backupName" value="<%= DateTime.Now.ToString("yyyyMMddHHmmss") %>" />.bak <input type="button" value="备份数据库" onclick="backup()" /></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>文件名</th><th>大小</th><th>时间</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in getDataBaseFileList.Rows) { %>
<tr><td class="filename"><%= HttpUtility.HtmlEncode(dr["filename"]) %></td><td><%= EvneTro.Common.Utils.FormatLength(long.Parse(dr["filesize"].ToString())) %></td><td><%= dr["addtime"] %></td>
<td><a href="Resource_File.aspx?sift=3&amp;filename=<%= HttpUtility.UrlEncode(dr["filename"].ToString()) %>&amp;filepath=<%= HttpUtility.UrlEncode(HttpUtility.UrlEncode(dr["filepath"].ToString() + dr["filename"].ToString())) %>">下载</a>
<input type="button" value="还原" onclick="restore('<%= HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["filename"].ToString())) %>')" />
<input type="button" value="删除" onclick="del('<%= HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["filename"].ToString())) %>')" /></td></tr>
<% } %>
</table>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function say(t) { document.getElementById("msg").innerHTML = t; }
function backup() { var n = document.getElementById("backupName").value; if (n == "") { say("请填写备份文件名!"); return; } say("正在备份..."); ajax("Ajax/DataBase.ashx", "com=backup&filepath=" + encodeURIComponent(n), function (r) { if (r == "1") location.reload(); else say("备份失败!"); }); }
function restore(f) { if (!confirm("确定用 " + f + " 还原数据库? 当前数据将被覆盖!")) return; say("正在还原..."); ajax("Ajax/DataBase.ashx", "com=backupdatabase&filepath=" + encodeURIComponent(f), function (r) { say(r == "1" ? "还原成功!" : "还原失败!"); }); }
function del(f) { if (!confirm("确定删除备份 " + f + " ?")) return; ajax("Ajax/DataBase.ashx", "com=deldatabase&filepath=" + encodeURIComponent(f), function (r) { if (r == "1") location.reload(); else say("删除失败!"); }); }
</script>
</body>
</html>
