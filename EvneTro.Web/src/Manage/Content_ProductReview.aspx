<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_ProductReview" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>产品评论</title></head>
<body>
<h2>产品评论</h2>
<form method="get" action="Content_ProductReview.aspx">
栏目：<select name="naviid"><option value="">全部</option><% foreach (System.Data.DataRow dr in _navibarDat.Rows) { %><option value="<%= dr["id"] %>"<%= dr["id"].ToString() == naviid ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% } %></select>
状态：<select name="sift"><option value="all">全部</option><option value="1"<%= sift == "1" ? " selected" : "" %>>已审核</option><option value="0"<%= sift == "0" ? " selected" : "" %>>未审核</option></select>
会员：<input type="text" name="membername" value="<%= HttpUtility.HtmlAttributeEncode(membername) %>" />
内容：<input type="text" name="key" value="<%= HttpUtility.HtmlAttributeEncode(key) %>" />
<input type="submit" value="搜索" />
</form>
<p class="msg" id="msg" style="color:#c00"></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>产品</th><th>昵称</th><th>内容</th><th>IP</th><th>时间</th><th>审核</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _reviewListDat.Rows) { bool audit = dr["isaudit"].ToString() == "True"; string who = "&nickname=' + encodeURIComponent('" + HttpUtility.JavaScriptStringEncode(dr["nickname"].ToString()) + "') + '&title=' + encodeURIComponent('" + HttpUtility.JavaScriptStringEncode(dr["title"].ToString()) + "')"; %>
<tr class="row">
<td><%= dr["id"] %></td>
<td><%= HttpUtility.HtmlEncode(dr["title"]) %></td>
<td><%= HttpUtility.HtmlEncode(dr["nickname"]) %></td>
<td class="content"><%= HttpUtility.HtmlEncode(dr["content"]) %></td>
<td><%= dr["ip"] %></td>
<td><%= getTime2(dr["addtime"].ToString()) %></td>
<td class="audit"><%= audit ? "已审核" : "未审核" %> <input type="button" value="<%= audit ? "取消审核" : "审核" %>" onclick="act('com=auditreview&pid=<%= dr["id"] %>&now=<%= audit ? 0 : 1 %><%= who %>)" /></td>
<td><input type="button" value="删除" onclick="if (confirm('确定删除?')) act('com=delreview&rid=<%= dr["id"] %><%= who %>)" /></td>
</tr>
<% } %>
</table>
<div class="pager"><%= getPagesInfo %></div>
<script>
function act(data) { var x = new XMLHttpRequest(); x.open("POST", "Ajax/Product.ashx", true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) { if (x.responseText == "1") location.reload(); else document.getElementById("msg").innerHTML = "操作失败!"; } }; x.send(data); }
</script>
</body>
</html>
