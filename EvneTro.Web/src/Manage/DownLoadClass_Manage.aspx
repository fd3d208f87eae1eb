<%@ Page Language="C#" Inherits="EvneTro.ManageCode.DownLoadClass_Manage" %>
<% string navi = "naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname); %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= HttpUtility.HtmlEncode(naviname) %> - 下载分类</title></head>
<body>
<h2><%= HttpUtility.HtmlEncode(naviname) %> - 下载分类</h2>
<p><a href="DownLoadClass_Manage_Control.aspx?com=add&amp;<%= HttpUtility.HtmlAttributeEncode(navi) %>">添加分类</a>
<a href="Content_DownLoadList.aspx?<%= HttpUtility.HtmlAttributeEncode(navi) %>">下载列表</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>分类名称</th><th>排序</th><th>操作</th></tr>
<% var rows = new System.Collections.Generic.List<System.Data.DataRow>(); foreach (System.Data.DataRow dr in _Dat.Rows) { rows.Add(dr); foreach (System.Data.DataRow s in _downloadClassSonDat(naviid, dr["id"].ToString()).Rows) rows.Add(s); }
   foreach (System.Data.DataRow c in rows) { %>
<tr id="row<%= c["id"] %>"><td><%= c["id"] %></td><td><%= c["parent"].ToString() == "0" ? "" : "└ " %><span id="name<%= c["id"] %>"><%= HttpUtility.HtmlEncode(c["name"]) %></span></td><td><%= c["orderid"] %></td>
<td><a href="javascript:void(0)" onclick="move('upward', <%= c["id"] %>, <%= c["orderid"] %>, <%= c["parent"] %>)">上移</a>
<a href="javascript:void(0)" onclick="move('downward', <%= c["id"] %>, <%= c["orderid"] %>, <%= c["parent"] %>)">下移</a>
<a href="DownLoadClass_Manage_Control.aspx?com=alter&amp;classid=<%= c["id"] %>&amp;<%= HttpUtility.HtmlAttributeEncode(navi) %>">编辑</a>
<a href="javascript:void(0)" onclick="del(<%= c["id"] %>)">删除</a></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
var naviid = "<%= HttpUtility.JavaScriptStringEncode(naviid) %>", naviname = "<%= HttpUtility.JavaScriptStringEncode(naviname) %>";
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function say(t) { document.getElementById("msg").innerHTML = t; }
function move(way, id, orderid, parent) { ajax("Ajax/DownLoad.ashx", "com=" + way + "downloadclass&objectid=" + id + "&orderid=" + orderid + "&parentid=" + parent + "&naviid=" + encodeURIComponent(naviid) + "&naviname=" + encodeURIComponent(naviname), function (r) { if (r == "1") location.reload(); else if (r == "2") say(way == "upward" ? "已经是第一个了!" : "已经是最后一个了!"); else say("移动失败!"); }); }
function del(id) { var n = document.getElementById("name" + id).innerText; if (!confirm("确定删除分类 [" + n + "] 吗?")) return; ajax("Ajax/DownLoad.ashx", "com=deldownloadclass&classid=" + id + "&classname=" + encodeURIComponent(n), function (r) { if (r == "1") { var tr = document.getElementById("row" + id); tr.parentNode.removeChild(tr); say("删除成功!"); } else say("删除失败!"); }); }
</script>
</body>
</html>
