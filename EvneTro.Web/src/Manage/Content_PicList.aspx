<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_PicList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>图册列表</title></head>
<body>
<h2>图册列表 - <%= HttpUtility.HtmlEncode(naviname) %></h2>
<p><a href="Content_PicList_Control.aspx?com=add&amp;naviid=<%= naviid %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>">添加图册</a> <a href="Content_PicReview.aspx?naviid=<%= naviid %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>">图册评论</a></p>
<form method="get" action="Content_PicList.aspx">
<input type="hidden" name="naviid" value="<%= HttpUtility.HtmlAttributeEncode(naviid) %>" /><input type="hidden" name="naviname" value="<%= HttpUtility.HtmlAttributeEncode(naviname) %>" />
<select name="sift"><option value="all">全部</option><% for (int i = 1; i <= 3; i++) { %><option value="<%= i %>"<%= sift == i.ToString() ? " selected" : "" %>><%= new string[] { "", "推荐", "推新", "幻灯" }[i] %></option><% } %></select>
<input type="submit" value="筛选" />
</form>
<p class="msg" id="msg" style="color:#c00"></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>封面</th><th>标题</th><th>属性</th><th>图片</th><th>评论</th><th>添加时间</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _picListDat.Rows) { %>
<tr class="row">
<td><%= dr["id"] %></td>
<td><% if (dr["picpath"].ToString() != "") { %><img src="/Upload/Insets/<%= dr["picpath"] %>" alt="" height="40" /><% } %></td>
<td class="title"><a href="Content_PicList_Control.aspx?com=alter&amp;picid=<%= dr["id"] %>&amp;naviid=<%= HttpUtility.UrlEncode(naviid) %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>"><%= HttpUtility.HtmlEncode(dr["title"]) %></a></td>
<td><% for (int i = 1; i <= 3; i++) { bool on = dr["attribute" + i].ToString() == "True"; %><input type="button" class="attr<%= i %><%= on ? " on" : "" %>" value="<%= (on ? "取消" : "") + new string[] { "", "推荐", "推新", "幻灯" }[i] %>" onclick="act('com=attribute&picid=<%= dr["id"] %>&number=<%= i %>&now=<%= on ? 1 : 0 %>&log=' + encodeURIComponent('设置图册属性[<%= HttpUtility.JavaScriptStringEncode(dr["title"].ToString()) %>]'))" /><% } %></td>
<td><%= dr["picnumber"] %></td>
<td><%= dr["review"] %></td>
<td><%= getTime2(dr["addtime"].ToString()) %></td>
<td><input type="button" value="删除" onclick="if (confirm('确定删除?')) act('com=delpic&picid=<%= dr["id"] %>&pictitle=' + encodeURIComponent('<%= HttpUtility.JavaScriptStringEncode(dr["title"].ToString()) %>'))" /></td>
</tr>
<% } %>
</table>
<div class="pager"><%= getPagesInfo %></div>
<script>
function act(data) { var x = new XMLHttpRequest(); x.open("POST", "Ajax/Pic.ashx", true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) { if (x.responseText == "1") location.reload(); else document.getElementById("msg").innerHTML = "操作失败!"; } }; x.send(data); }
</script>
</body>
</html>
