<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Data_SearchFeedback" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>搜索反馈</title></head>
<body>
<h2>搜索反馈</h2>
<p><a href="Data_VisitSite.aspx">访问统计</a> <a href="Data_VisitSearch.aspx">搜索统计</a></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>关键词</th><th>会员</th><th>满意</th><th>结果数</th><th>说明</th><th>IP</th><th>系统</th><th>浏览器</th><th>时间</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _feedbookListDat.Rows) { %>
<tr><td><%= dr["id"] %></td><td class="keyword"><%= HttpUtility.HtmlEncode(dr["keyword"]) %></td><td><%= HttpUtility.HtmlEncode(dr["membername"]) %></td><td><%= dr["ismeet"].ToString() == "True" ? "是" : "否" %></td><td><%= dr["result"] %></td><td><%= HttpUtility.HtmlEncode(dr["intro"]) %></td><td><%= HttpUtility.HtmlEncode(dr["ip"]) %></td><td><%= HttpUtility.HtmlEncode(dr["os"]) %></td><td><%= HttpUtility.HtmlEncode(dr["browser"]) %></td><td><%= dr["addtime"] %></td>
<td><input type="button" value="删除" onclick="delFeedback(<%= dr["id"] %>)" /></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function delFeedback(id) { if (!confirm("确定删除该反馈?")) return; ajax("Ajax/Visit.ashx", "com=delsearchfeedbook&sid=" + id, function (r) { if (r == "1") location.reload(); else alert("删除失败!"); }); }
</script>
</body>
</html>
