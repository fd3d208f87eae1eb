<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Show_OnlineTools" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>在线通讯</title></head>
<body>
<h2>在线通讯</h2>
<p><a href="Show_OnlineTools_Control.aspx?com=add">添加在线通讯</a> | <a href="Module_OnlineTools.aspx">显示设置</a> | <input type="button" value="更新缓存" onclick="act('com=updatecache')" /></p>
<table border="1">
<tr><th>ID</th><th>类型</th><th>账号</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _Dat.Rows) { string nm = HttpUtility.JavaScriptStringEncode(dr["account"].ToString()); %>
<tr><td><%= dr["id"] %></td><td><%= HttpUtility.HtmlEncode(dr["typename"]) %></td>
<td><a href="Show_OnlineTools_Control.aspx?com=alter&amp;id=<%= dr["id"] %>"><%= HttpUtility.HtmlEncode(dr["account"]) %></a></td>
<td><a href="javascript:act('com=upwardproductclass&amp;objectid=<%= dr["id"] %>&amp;orderid=<%= dr["orderid"] %>&amp;naviname=' + encodeURIComponent('<%= nm %>'))">上移</a> <a href="javascript:act('com=downwardproductclass&amp;objectid=<%= dr["id"] %>&amp;orderid=<%= dr["orderid"] %>&amp;naviname=' + encodeURIComponent('<%= nm %>'))">下移</a></td>
<td><a href="Show_OnlineTools_Control.aspx?com=alter&amp;id=<%= dr["id"] %>">编辑</a> <a href="javascript:act('com=del&amp;id=<%= dr["id"] %>&amp;name=' + encodeURIComponent('<%= nm %>'), '确定删除?')">删除</a></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function act(data, ask) { if (ask && !confirm(ask)) return; ajax("Ajax/OnlineTools.ashx", data, function (r) { if (r == "1") location.reload(); else alert(r == "2" ? "已经到头了!" : "操作失败!"); }); }
</script>
</body>
</html>
