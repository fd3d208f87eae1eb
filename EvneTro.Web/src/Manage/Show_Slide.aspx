<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Show_Slide" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>幻灯片管理</title></head>
<body>
<h2>幻灯片管理</h2>
<p><a href="Show_Slide_Control.aspx?com=add">添加幻灯片</a> | <input type="button" value="更新缓存" onclick="act('com=updatecache')" /></p>
<p>按栏目：<a href="Show_Slide.aspx?naviid=all">全部</a> <a href="Show_Slide.aspx?naviid=0">网站首页</a>
<% foreach (System.Data.DataRow dr in _navibarDat.Rows) { %><a href="Show_Slide.aspx?naviid=<%= dr["id"] %>"><%= HttpUtility.HtmlEncode(dr["name"]) %>(<%= dr["slidenumber"] %>)</a> <% } %></p>
<table border="1">
<tr><th>ID</th><th>图片</th><th>标题</th><th>链接地址</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _slideListDat.Rows) { %>
<tr><td><%= dr["id"] %></td><td><% if (dr["picpath"].ToString() != "") { %><img src="/Upload/Slide/<%= HttpUtility.HtmlAttributeEncode(dr["picpath"].ToString()) %>" alt="" height="40" /><% } %></td>
<td><a href="Show_Slide_Control.aspx?com=alter&amp;sid=<%= dr["id"] %>"><%= HttpUtility.HtmlEncode(dr["title"]) %></a></td>
<td><%= HttpUtility.HtmlEncode(dr["url"]) %></td>
<td><a href="javascript:act('com=upward&amp;naviid=<%= dr["naviid"] %>&amp;objectid=<%= dr["id"] %>&amp;orderid=<%= dr["orderid"] %>')">上移</a> <a href="javascript:act('com=downward&amp;naviid=<%= dr["naviid"] %>&amp;objectid=<%= dr["id"] %>&amp;orderid=<%= dr["orderid"] %>')">下移</a></td>
<td><a href="Show_Slide_Control.aspx?com=alter&amp;sid=<%= dr["id"] %>">编辑</a> <a href="javascript:act('com=delslide&amp;sid=<%= dr["id"] %>&amp;picfile=' + encodeURIComponent('<%= HttpUtility.JavaScriptStringEncode(dr["picpath"].ToString()) %>') + '&amp;title=' + encodeURIComponent('<%= HttpUtility.JavaScriptStringEncode(dr["title"].ToString()) %>'), '确定删除?')">删除</a></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function act(data, ask) { if (ask && !confirm(ask)) return; ajax("Ajax/Slide.ashx", data, function (r) { if (r == "1") location.reload(); else alert(r == "2" ? "已经到头了!" : "操作失败!"); }); }
</script>
</body>
</html>
