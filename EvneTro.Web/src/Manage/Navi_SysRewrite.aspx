<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Navi_SysRewrite" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>自定义URL</title></head>
<body>
<h2>自定义URL</h2>
<p><a href="Navi_Mange.aspx">栏目管理</a></p>
<form method="post" action="Navi_SysRewrite.aspx" onsubmit="return collect()">
<input type="hidden" name="postData_hide" id="postData_hide" value="<%= HttpUtility.HtmlAttributeEncode(getDefault()) %>" />
<table border="1" id="rules">
<tr><th>规则(正则)</th><th>目标页面</th></tr>
<% foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in sysUrlRewrite) { %>
<tr><td><input type="text" size="40" value="<%= HttpUtility.HtmlAttributeEncode(kvp.Key) %>" /></td><td><input type="text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(kvp.Value) %>" /></td></tr>
<% } %>
<tr><td><input type="text" size="40" /></td><td><input type="text" size="50" /></td></tr>
</table>
<p><input type="button" value="增加一行" onclick="addRow()" /> <input type="submit" value="保存" /></p>
</form>
<script>
function addRow() { var t = document.getElementById("rules"), r = t.rows[t.rows.length - 1].cloneNode(true); r.cells[0].firstChild.value = ""; r.cells[1].firstChild.value = ""; t.tBodies[0].appendChild(r); }
function collect() { var t = document.getElementById("rules"), s = ""; for (var i = 1; i < t.rows.length; i++) { var reg = t.rows[i].cells[0].firstChild.value, page = t.rows[i].cells[1].firstChild.value; if (reg != "" && page != "") s += reg + "#" + page + ","; } document.getElementById("postData_hide").value = s; return true; }
</script>
</body>
</html>
