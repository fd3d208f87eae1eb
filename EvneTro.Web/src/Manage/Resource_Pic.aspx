<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Resource_Pic" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>资源 - 图片</title></head>
<body>
<h2>资源 - 图片</h2>
<p><a href="Resource_Pic.aspx">图片</a> <a href="Resource_File.aspx">文件</a> <a href="Resource_Video.aspx">视频</a></p>
<p><% foreach (string s in new string[] { "all|全部","1|缩略图","2|图片","3|编辑器图片","4|图标","5|链接","6|幻灯片","7|视频缩略图","8|招聘照片" }) { string[] kv = s.Split('|'); %><a href="Resource_Pic.aspx?sift=<%= kv[0] %>"<%= kv[0] == sift ? " class=\"on\"" : "" %>><%= kv[1] %></a> <% } %></p>
<p>共 <%= _pageCount %> 个文件，<%= EvneTro.Common.Utils.FormatLength(_fileAllSize) %></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>文件</th><th>大小</th><th>时间</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in fileDatList.Rows) { %>
<tr><td class="filename"><a href="<%= HttpUtility.HtmlAttributeEncode(dr["filepath"].ToString()) %>" target="_blank"><img src="<%= HttpUtility.HtmlAttributeEncode(dr["filepath"].ToString()) %>" width="80" height="60" alt="" /></a><%= HttpUtility.HtmlEncode(dr["filename"]) %></td><td><%= EvneTro.Common.Utils.FormatLength(long.Parse(dr["filesize"].ToString())) %></td><td><%= dr["addtime"] %></td>
<td><a href="<%= HttpUtility.HtmlAttributeEncode(dr["filepath"].ToString()) %>" target="_blank">查看</a>
<input type="button" value="删除" onclick="del('<%= HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["filepath"].ToString())) %>', '<%= HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["filename"].ToString())) %>')" /></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function del(path, name) { if (!confirm("确定删除 " + name + " ?")) return; ajax("Ajax/Resource.ashx", "com=delpic&filepath=" + encodeURIComponent(path) + "&title=" + encodeURIComponent("删除图片[" + name + "]"), function (r) { if (r == "1") location.reload(); else alert("删除失败!"); }); }
</script>
</body>
</html>
