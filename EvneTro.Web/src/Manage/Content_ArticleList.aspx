<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_ArticleList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>文章列表</title></head>
<body>
<h2>文章列表 - <%= HttpUtility.HtmlEncode(naviname) %></h2>
<p><a href="Content_ArticleList_Control.aspx?com=add&amp;naviid=<%= naviid %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>">添加文章</a> <a href="Content_ArticleReview.aspx?naviid=<%= naviid %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>">文章评论</a></p>
<form method="get" action="Content_ArticleList.aspx">
<input type="hidden" name="naviid" value="<%= naviid %>" /><input type="hidden" name="naviname" value="<%= HttpUtility.HtmlAttributeEncode(naviname) %>" />
标题：<input type="text" name="key" value="<%= HttpUtility.HtmlAttributeEncode(key) %>" />
<select name="sift"><option value="all">全部</option><% for (int i = 1; i <= 3; i++) { %><option value="<%= i %>"<%= sift == i.ToString() ? " selected" : "" %>><%= new string[] { "", "推荐", "推新", "幻灯" }[i] %></option><% } %></select>
<input type="submit" value="搜索" />
</form>
<p class="msg" id="msg" style="color:#c00"></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>标题</th><th>属性</th><th>图片</th><th>评论</th><th>作者</th><th>添加时间</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _articleListDat.Rows) { %>
<tr class="row">
<td><%= dr["id"] %></td>
<td class="title"><a href="Content_ArticleList_Control.aspx?com=alter&amp;artid=<%= dr["id"] %>&amp;naviid=<%= naviid %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>"><%= HttpUtility.HtmlEncode(dr["title"]) %></a></td>
<td><% for (int i = 1; i <= 3; i++) { bool on = dr["attribute" + i].ToString() == "True"; %><input type="button" class="attr<%= i %><%= on ? " on" : "" %>" value="<%= (on ? "取消" : "") + new string[] { "", "推荐", "推新", "幻灯" }[i] %>" onclick="act('com=attribute&artid=<%= dr["id"] %>&number=<%= i %>&now=<%= on ? 1 : 0 %>&log=' + encodeURIComponent('设置文章属性[<%= HttpUtility.JavaScriptStringEncode(dr["title"].ToString()) %>]'))" /><% } %></td>
<td><%= dr["picnumber"] %></td>
<td><%= dr["review"] %></td>
<td><%= HttpUtility.HtmlEncode(dr["author"]) %></td>
<td><%= getTime2(dr["addtime"].ToString()) %></td>
<td><input type="button" value="删除" onclick="if (confirm('确定删除?')) act('com=delarticle&artid=<%= dr["id"] %>&arttitle=' + encodeURIComponent('<%= HttpUtility.JavaScriptStringEncode(dr["title"].ToString()) %>'))" /></td>
</tr>
<% } %>
</table>
<div class="pager"><%= getPagesInfo %></div>
<script>
function act(data) { var x = new XMLHttpRequest(); x.open("POST", "Ajax/Article.ashx", true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) { if (x.responseText == "1") location.reload(); else document.getElementById("msg").innerHTML = "操作失败!"; } }; x.send(data); }
</script>
</body>
</html>
