<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Navi_Rewrite" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>栏目URL优化</title></head>
<body>
<h2>栏目URL优化</h2>
<p><a href="Navi_Mange.aspx">栏目管理</a></p>
<form method="post" action="Navi_Rewrite.aspx">
<table border="1">
<tr><th>ID</th><th>栏目名称</th><th>SEO名称</th><th>URL</th></tr>
<% foreach (System.Data.DataRow dr in _naviDat.Rows) { %>
<tr><td><%= dr["id"] %></td><td><%= HttpUtility.HtmlEncode(dr["name"]) %></td>
<td><input type="text" name="linkseo_<%= dr["id"] %>" value="<%= HttpUtility.HtmlAttributeEncode(dr["rewrite"].ToString()) %>" /></td>
<td><%= getNaviUrl(dr["rewrite"].ToString()) %></td></tr>
<% } %>
</table>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
