<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_VideoReview" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>视频评论</title></head>
<body>
<h2>视频评论</h2>
<form method="get" action="Content_VideoReview.aspx">
栏目：<select name="naviid"><option value="all">全部栏目</option><% foreach (System.Data.DataRow n in _navibarDat.Rows) { %><option value="<%= n["id"] %>"<%= n["id"].ToString() == naviid ? " selected" : "" %>><%= HttpUtility.HtmlEncode(n["name"]) %></option><% } %></select>
状态：<select name="sift"><option value="all">全部</option><option value="1"<%= sift == "1" ? " selected" : "" %>>已审核</option><option value="0"<%= sift == "0" ? " selected" : "" %>>未审核</option></select>
会员：<input type="text" name="membername" value="<%= HttpUtility.HtmlAttributeEncode(membername) %>" />
内容：<input type="text" name="key" value="<%= HttpUtility.HtmlAttributeEncode(key) %>" /> <input type="submit" value="搜索" />
</form>
<p class="msg" id="msg" style="color:#c00"></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>评论者</th><th>视频</th><th>内容</th><th>IP</th><th>时间</th><th>状态</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _reviewListDat.Rows) { bool audit = dr["isaudit"].ToString() == "True"; %>
<tr id="row<%= dr["id"] %>" data-nickname="<%= HttpUtility.HtmlAttributeEncode(dr["nickname"].ToString()) %>" data-title="<%= HttpUtility.HtmlAttributeEncode(dr["title"].ToString()) %>"><td><%= dr["id"] %></td>
<td><%= HttpUtility.HtmlEncode(dr["nickname"]) %><%= dr["membername"].ToString() != "" ? " (" + HttpUtility.HtmlEncode(dr["membername"]) + ")" : "" %></td>
<td><%= HttpUtility.HtmlEncode(dr["title"]) %></td><td><%= HttpUtility.HtmlEncode(dr["content"]) %></td><td><%= HttpUtility.HtmlEncode(dr["ip"]) %></td><td><%= getTime4(dr["addtime"].ToString()) %></td>
<td id="state<%= dr["id"] %>"><%= audit ? "已审核" : "未审核" %></td>
<td><a href="javascript:void(0)" onclick="audit(<%= dr["id"] %>, <%= audit ? 0 : 1 %>)"><%= audit ? "取消审核" : "审核" %></a> <a href="javascript:void(0)" onclick="del(<%= dr["id"] %>)">删除</a></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
var handler = "Ajax/Video.ashx";
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function say(t) { document.getElementById("msg").innerHTML = t; }
function info(id) { var tr = document.getElementById("row" + id); return "&rid=" + id + "&nickname=" + encodeURIComponent(tr.getAttribute("data-nickname")) + "&title=" + encodeURIComponent(tr.getAttribute("data-title")); }
function audit(id, now) { ajax(handler, "com=auditreview&now=" + now + info(id), function (r) { if (r == "1") location.reload(); else say("操作失败!"); }); }
function del(id) { if (!confirm("确定删除这条评论吗?")) return; ajax(handler, "com=delreview" + info(id), function (r) { if (r == "1") { var tr = document.getElementById("row" + id); tr.parentNode.removeChild(tr); say("删除成功!"); } else say("删除失败!"); }); }
</script>
</body>
</html>
