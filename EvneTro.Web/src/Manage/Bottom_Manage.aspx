<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Bottom_Manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>底部链接</title></head>
<body>
<h2>底部链接</h2>
<p><a href="Bottom_Manage_Control.aspx?com=add">添加底部链接</a> | <input type="button" value="更新缓存" onclick="act('com=updatecache')" /></p>
<table border="1">
<tr><th>ID</th><th>名称</th><th>链接地址</th><th>打开方式</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _bottomDat.Rows) { %>
<tr><td><%= dr["id"] %></td><td><a href="Bottom_Manage_Control.aspx?com=alter&amp;bid=<%= dr["id"] %>"><%= HttpUtility.HtmlEncode(dr["name"]) %></a></td>
<td><%= HttpUtility.HtmlEncode(dr["url"]) %></td><td><%= dr["target"].ToString() == "True" ? "新窗口" : "本窗口" %></td>
<td><a href="javascript:act('com=upward&amp;objectid=<%= dr["id"] %>&amp;orderid=<%= dr["orderid"] %>')">上移</a> <a href="javascript:act('com=downward&amp;objectid=<%= dr["id"] %>&amp;orderid=<%= dr["orderid"] %>')">下移</a></td>
<td><a href="Bottom_Manage_Control.aspx?com=alter&amp;bid=<%= dr["id"] %>">编辑</a> <a href="javascript:act('com=delbottom&amp;bid=<%= dr["id"] %>&amp;title=' + encodeURIComponent('<%= HttpUtility.JavaScriptStringEncode(dr["name"].ToString()) %>'), '确定删除?')">删除</a></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function act(data, ask) { if (ask && !confirm(ask)) return; ajax("Ajax/Bottom.ashx", data, function (r) { if (r == "1") location.reload(); else alert(r == "2" ? "已经到头了!" : "操作失败!"); }); }
</script>
</body>
</html>
