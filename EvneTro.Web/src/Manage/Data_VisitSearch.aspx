<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Data_VisitSearch" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>搜索统计</title></head>
<body>
<h2>搜索统计</h2>
<p><a href="Data_VisitSite.aspx">访问统计</a> <a href="Data_SearchFeedback.aspx">搜索反馈</a></p>
<p>今日搜索 <%= todaySearchCount %> 次，昨日 <%= yesterdaySearchCount %> 次，全部 <%= allSearchCount %> 次；有结果的关键词 <%= yesSearchCount %> 个，无结果的 <%= noSearchCount.Rows.Count %> 个。</p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>今日热词</th><th>昨日热词</th><th>全部热词</th></tr>
<tr><% foreach (System.Data.DataTable top in new System.Data.DataTable[] { todaySearchTop, yesterdaySearchTop, allSearchTop }) { %><td><% foreach (System.Data.DataRow dr in top.Rows) { %><%= HttpUtility.HtmlEncode(dr["keyword"]) %> (<%= dr["number"] %>)<br /><% } %></td><% } %></tr>
</table>
<form method="get" action="Data_VisitSearch.aspx">
<p>从 <input type="date" name="starttime" value="<%= HttpUtility.HtmlAttributeEncode(starttime) %>" /> 到 <input type="date" name="endtime" value="<%= HttpUtility.HtmlAttributeEncode(endtime) %>" />
关键词：<input type="text" name="keyword" value="<%= HttpUtility.HtmlAttributeEncode(keyWord) %>" />
<label><input type="checkbox" name="isnone" value="1"<%= isNone != "" ? " checked" : "" %> />只看无结果</label> <input type="submit" value="查询" /></p>
</form>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>关键词</th><th>拼音</th><th>结果数</th><th>搜索次数</th><th>首次</th><th>最近</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _visitListDat.Rows) { %>
<tr><td><%= dr["id"] %></td><td class="keyword"><%= HttpUtility.HtmlEncode(dr["keyword"]) %></td><td><%= HttpUtility.HtmlEncode(dr["pinyin"]) %></td><td><%= dr["result"] %></td><td><%= dr["number"] %></td><td><%= dr["addtime"] %></td><td><%= dr["updatetime"] %></td>
<td><input type="button" value="删除" onclick="delSearch(<%= dr["id"] %>)" /></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function delSearch(id) { if (!confirm("确定删除该搜索记录?")) return; ajax("Ajax/Visit.ashx", "com=delsearchvisit&sid=" + id, function (r) { if (r == "1") location.reload(); else alert("删除失败!"); }); }
</script>
</body>
</html>
