<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Data_VisitSite" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>访问统计</title></head>
<body>
<h2>访问统计</h2>
<p><a href="Data_VisitSearch.aspx">搜索统计</a> <a href="Data_SearchFeedback.aspx">搜索反馈</a></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th></th><th>IP</th><th>PV</th></tr>
<tr><th>今日</th><td><%= todayip %></td><td><%= todaypv %></td></tr>
<tr><th>昨日</th><td><%= yesterdayip %></td><td><%= yesterdaypv %></td></tr>
<tr><th>全部</th><td><%= allip %></td><td><%= allpv %></td></tr>
</table>
<form method="get" action="Data_VisitSite.aspx">
<p>从 <input type="date" name="starttime" value="<%= HttpUtility.HtmlAttributeEncode(starttime) %>" /> 到 <input type="date" name="endtime" value="<%= HttpUtility.HtmlAttributeEncode(endtime) %>" /> <input type="submit" value="查询" /></p>
</form>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>IP</th><th>页面</th><th>栏目</th><th>来源</th><th>系统</th><th>浏览器</th><th>次数</th><th>时间</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _visitListDat.Rows) { %>
<tr><td><%= dr["id"] %></td><td><%= HttpUtility.HtmlEncode(dr["ip"]) %></td><td class="pageurl"><%= HttpUtility.HtmlEncode(dr["pageurl"]) %></td><td><%= HttpUtility.HtmlEncode(dr["naviname"]) %></td><td><%= HttpUtility.HtmlEncode(dr["pagename"]) %></td><td><%= HttpUtility.HtmlEncode(dr["os"]) %></td><td><%= HttpUtility.HtmlEncode(dr["browser"]) %></td><td><%= dr["number"] %></td><td><%= dr["addtime"] %></td>
<td><input type="button" value="删除" onclick="delVisit(<%= dr["id"] %>)" /></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function delVisit(id) { if (!confirm("确定删除该访问记录?")) return; ajax("Ajax/Visit.ashx", "com=delsitevisit&sid=" + id, function (r) { if (r == "1") location.reload(); else alert("删除失败!"); }); }
</script>
</body>
</html>
