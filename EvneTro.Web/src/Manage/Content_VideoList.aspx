<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_VideoList" %>
<% string navi = "naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname); %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= HttpUtility.HtmlEncode(naviname) %> - 视频列表</title></head>
<body>
<h2><%= HttpUtility.HtmlEncode(naviname) %> - 视频列表</h2>
<p><a href="Content_VideoList_Control.aspx?com=add&amp;<%= HttpUtility.HtmlAttributeEncode(navi) %>">添加视频</a>
<a href="Content_VideoReview.aspx?<%= HttpUtility.HtmlAttributeEncode(navi) %>">视频评论</a></p>
<form method="get" action="Content_VideoList.aspx">
<input type="hidden" name="naviid" value="<%= HttpUtility.HtmlAttributeEncode(naviid) %>" /><input type="hidden" name="naviname" value="<%= HttpUtility.HtmlAttributeEncode(naviname) %>" />
属性：<select name="sift"><option value="all">全部</option><% for (int i = 1; i <= 3; i++) { %><option value="<%= i %>"<%= sift == i.ToString() ? " selected" : "" %>>属性<%= i %></option><% } %></select>
标题：<input type="text" name="key" value="<%= HttpUtility.HtmlAttributeEncode(key) %>" /> <input type="submit" value="搜索" />
</form>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>标题</th><th>视频文件</th><th>属性</th><th>浏览</th><th>添加时间</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _videoListDat.Rows) { %>
<tr id="row<%= dr["id"] %>"><td><%= dr["id"] %></td>
<td><span style="color:<%= HttpUtility.HtmlAttributeEncode(dr["t_color"].ToString()) %>;<%= dr["t_isbold"].ToString() == "True" ? "font-weight:bold" : "" %>"><%= HttpUtility.HtmlEncode(dr["title"]) %></span></td>
<td><% if (dr["videopath"].ToString() != "") { %><a href="/Upload/Video/<%= HttpUtility.HtmlAttributeEncode(dr["videopath"].ToString()) %>" target="_blank"><%= HttpUtility.HtmlEncode(dr["videopath"]) %></a><% } %></td>
<td><% for (int i = 1; i <= 3; i++) { bool on = dr["attribute" + i].ToString() == "True"; %><label><input type="checkbox"<%= on ? " checked" : "" %> onclick="attr(<%= dr["id"] %>, <%= i %>, this)" />属性<%= i %></label> <% } %></td>
<td><%= dr["clicks"] %></td>
<td><%= getTime3(dr["addtime"].ToString()) %></td>
<td><a href="Content_VideoList_Control.aspx?com=alter&amp;videoid=<%= dr["id"] %>&amp;<%= HttpUtility.HtmlAttributeEncode(navi) %>">编辑</a>
<a href="javascript:void(0)" onclick="del(<%= dr["id"] %>)" data-file="<%= HttpUtility.HtmlAttributeEncode(dr["videopath"].ToString()) %>" data-title="<%= HttpUtility.HtmlAttributeEncode(dr["title"].ToString()) %>" id="del<%= dr["id"] %>">删除</a></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<p class="msg" id="msg" style="color:#c00"></p>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function say(t) { document.getElementById("msg").innerHTML = t; }
function attr(id, n, box) { ajax("Ajax/Video.ashx", "com=attribute&videoid=" + id + "&number=" + n + "&now=" + (box.checked ? "0" : "1") + "&log=" + encodeURIComponent("修改视频[" + id + "]的属性" + n), function (r) { if (r != "1") { box.checked = !box.checked; say("修改属性失败!"); } }); }
function del(id) { var a = document.getElementById("del" + id); if (!confirm("确定删除 [" + a.getAttribute("data-title") + "] 吗?")) return; ajax("Ajax/Video.ashx", "com=delvideo&videoid=" + id + "&videofile=" + encodeURIComponent(a.getAttribute("data-file")) + "&videotitle=" + encodeURIComponent(a.getAttribute("data-title")), function (r) { if (r == "1") { var tr = document.getElementById("row" + id); tr.parentNode.removeChild(tr); say("删除成功!"); } else say("删除失败!"); }); }
</script>
</body>
</html>
