<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Show_Links" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>友情链接</title></head>
<body>
<h2>友情链接</h2>
<p><a href="Show_Links_Control.aspx?com=add">添加友情链接</a> | <a href="Show_Links.aspx?sift=all">全部</a> <a href="Show_Links.aspx?sift=pic">图片链接</a> <a href="Show_Links.aspx?sift=text">文字链接</a>
 | <input type="button" value="更新缓存" onclick="act('com=updatecache')" /></p>
<table border="1">
<tr><th>ID</th><th>Logo</th><th>名称</th><th>链接地址</th><th>添加时间</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _LinkDat.Rows) { string logo = dr["logourl"].ToString(), type = logo == "" ? "text" : "pic", nm = HttpUtility.JavaScriptStringEncode(dr["name"].ToString()); %>
<tr><td><%= dr["id"] %></td><td><% if (logo != "") { %><img src="/Upload/Link/<%= HttpUtility.HtmlAttributeEncode(logo) %>" alt="" height="31" /><% } else { %>文字<% } %></td>
<td><a href="Show_Links_Control.aspx?com=alter&amp;linkid=<%= dr["id"] %>"><%= HttpUtility.HtmlEncode(dr["name"]) %></a></td>
<td><a href="<%= HttpUtility.HtmlAttributeEncode(dr["url"].ToString()) %>" target="_blank"><%= HttpUtility.HtmlEncode(dr["url"]) %></a></td>
<td title="<%= dr["time2"] %>"><%= dr["time1"] %></td>
<td><% if (sift != "all") { %><a href="javascript:act('com=upward&amp;linktype=<%= type %>&amp;objectid=<%= dr["id"] %>&amp;orderid=<%= dr["orderid"] %>')">上移</a> <a href="javascript:act('com=downward&amp;linktype=<%= type %>&amp;objectid=<%= dr["id"] %>&amp;orderid=<%= dr["orderid"] %>')">下移</a><% } else { %><%= dr["orderid"] %><% } %></td>
<td><a href="Show_Links_Control.aspx?com=alter&amp;linkid=<%= dr["id"] %>">编辑</a> <a href="javascript:act('com=dellink&amp;linkid=<%= dr["id"] %>&amp;picfile=' + encodeURIComponent('<%= HttpUtility.JavaScriptStringEncode(logo) %>') + '&amp;linkname=' + encodeURIComponent('<%= nm %>'), '确定删除?')">删除</a></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function act(data, ask) { if (ask && !confirm(ask)) return; ajax("Ajax/Link.ashx", data, function (r) { if (r == "1") location.reload(); else alert(r == "2" ? "已经到头了!" : "操作失败!"); }); }
</script>
</body>
</html>
