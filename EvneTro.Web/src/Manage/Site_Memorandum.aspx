<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Site_Memorandum" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>备忘录</title></head>
<body>
<h2>备忘录</h2>
<form method="get" action="Site_Memorandum.aspx">
<p>管理员：<select name="userid"><option value="0">全部</option>
<% foreach (System.Data.DataRow dr in _userDat.Rows) { %><option value="<%= dr["id"] %>"<%= dr["id"].ToString() == userid ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["username"]) %></option><% } %>
</select> <input type="submit" value="查询" /></p>
</form>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>管理员</th><th>内容</th><th>添加时间</th><th>更新时间</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _memorandumDat.Rows) { %>
<tr><td><%= dr["id"] %></td><td><%= HttpUtility.HtmlEncode(dr["username"]) %></td><td><%= HttpUtility.HtmlEncode(dr["content"]) %></td><td><%= dr["addtime"] %></td><td><%= dr["updatetime"] %></td>
<td><input type="button" value="删除" onclick="delMemo(<%= dr["id"] %>, '<%= HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["username"].ToString())) %>')" /></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function delMemo(id, name) { if (!confirm("确定删除该备忘录?")) return; ajax("Ajax/Memorandum.ashx", "com=delmemorandum&mid=" + id + "&username=" + encodeURIComponent(name), function (r) { if (r == "1") location.reload(); else alert("删除失败!"); }); }
</script>
</body>
</html>
