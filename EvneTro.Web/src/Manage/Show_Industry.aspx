<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Show_Industry" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>行业分类</title></head>
<body>
<h2>行业分类</h2>
<p><a href="Show_Industry_Control.aspx?com=add">添加行业分类</a></p>
<table border="1">
<tr><th>ID</th><th>行业名称</th><th>子行业数</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _Dat.Rows) { %>
<tr><td><%= dr["id"] %></td><td><a href="Show_Industry_Control.aspx?com=alter&amp;id=<%= dr["id"] %>&amp;type=0"><%= HttpUtility.HtmlEncode(dr["name"]) %></a></td><td><%= dr["subnumber"] %></td>
<td><a href="Show_Industry_Control.aspx?com=alter&amp;id=<%= dr["id"] %>&amp;type=0">编辑</a> <% if (dr["subnumber"].ToString() == "0") { %><a href="javascript:act('com=delindustry&amp;id=<%= dr["id"] %>&amp;name=' + encodeURIComponent('<%= HttpUtility.JavaScriptStringEncode(dr["name"].ToString()) %>'), '确定删除?')">删除</a><% } else { %><span title="请先删除子行业">删除</span><% } %></td></tr>
<% foreach (System.Data.DataRow s in _getSonIndustryDat(dr["id"].ToString()).Rows) { %>
<tr><td><%= s["id"] %></td><td>&nbsp;&nbsp;├ <a href="Show_Industry_Control.aspx?com=alter&amp;id=<%= s["id"] %>&amp;type=1"><%= HttpUtility.HtmlEncode(s["name"]) %></a></td><td></td>
<td><a href="Show_Industry_Control.aspx?com=alter&amp;id=<%= s["id"] %>&amp;type=1">编辑</a> <a href="javascript:act('com=delindustrysub&amp;id=<%= s["id"] %>&amp;name=' + encodeURIComponent('<%= HttpUtility.JavaScriptStringEncode(s["name"].ToString()) %>'), '确定删除?')">删除</a></td></tr>
<% } } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function act(data, ask) { if (ask && !confirm(ask)) return; ajax("Ajax/Industry.ashx", data, function (r) { if (r == "1") location.reload(); else alert(r == "2" ? "已经到头了!" : "操作失败!"); }); }
</script>
</body>
</html>
