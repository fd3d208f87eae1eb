<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Site_Tag" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Tag标签</title></head>
<body>
<h2>Tag标签</h2>
<p><a href="Site_Tag_Control.aspx?com=add">添加Tag</a> | <input type="button" value="更新缓存" onclick="act('com=updatecache')" /></p>
<form method="get" action="Site_Tag.aspx"><p><input type="text" name="key" value="<%= HttpUtility.HtmlAttributeEncode(key) %>" /> <input type="submit" value="搜索" /></p></form>
<table border="1">
<tr><th>ID</th><th>名称</th><th>链接地址</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _tagListDat.Rows) { %>
<tr><td><%= dr["id"] %></td><td><a href="Site_Tag_Control.aspx?com=alter&amp;tagid=<%= dr["id"] %>&amp;tagname=<%= HttpUtility.UrlEncode(dr["name"].ToString()) %>" style="color:<%= HttpUtility.HtmlAttributeEncode(dr["color"].ToString()) %>;<%= dr["isbold"].ToString() == "True" ? "font-weight:bold" : "" %>"><%= HttpUtility.HtmlEncode(dr["name"]) %></a></td>
<td><%= HttpUtility.HtmlEncode(dr["url"]) %></td>
<td><a href="Site_Tag_Control.aspx?com=alter&amp;tagid=<%= dr["id"] %>&amp;tagname=<%= HttpUtility.UrlEncode(dr["name"].ToString()) %>">编辑</a> <a href="javascript:act('com=deltag&amp;tagid=<%= dr["id"] %>&amp;tagname=' + encodeURIComponent('<%= HttpUtility.JavaScriptStringEncode(dr["name"].ToString()) %>'), '确定删除?')">删除</a></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function act(data, ask) { if (ask && !confirm(ask)) return; ajax("Ajax/Tag.ashx", data, function (r) { if (r == "1") location.reload(); else alert(r == "2" ? "已经到头了!" : "操作失败!"); }); }
</script>
</body>
</html>
