<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_NoticeList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>网站公告</title></head>
<body>
<h2>网站公告</h2>
<p><a href="Content_NoticeList_Control.aspx?com=add">添加公告</a></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>标题</th><th>浏览</th><th>添加时间</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _noticeListDat.Rows) { %>
<tr id="row<%= dr["id"] %>"><td><%= dr["id"] %></td>
<td><span id="title<%= dr["id"] %>" style="color:<%= HttpUtility.HtmlAttributeEncode(dr["t_color"].ToString()) %>;<%= dr["t_isbold"].ToString() == "True" ? "font-weight:bold" : "" %>"><%= HttpUtility.HtmlEncode(dr["title"]) %></span></td>
<td><%= dr["clicks"] %></td><td><%= getTime3(dr["addtime"].ToString()) %></td>
<td><a href="Content_NoticeList_Control.aspx?com=alter&amp;toid=<%= dr["id"] %>">编辑</a> <a href="javascript:void(0)" onclick="del(<%= dr["id"] %>)">删除</a></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<p class="msg" id="msg" style="color:#c00"></p>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function del(id) { if (!confirm("确定删除公告 [" + document.getElementById("title" + id).innerText + "] 吗?")) return; ajax("Ajax/Notice.ashx", "com=delnotice&toid=" + id, function (r) { if (r == "1") { var tr = document.getElementById("row" + id); tr.parentNode.removeChild(tr); document.getElementById("msg").innerHTML = "删除成功!"; } else document.getElementById("msg").innerHTML = "删除失败!"; }); }
</script>
</body>
</html>
