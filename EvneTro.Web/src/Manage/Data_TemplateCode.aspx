<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Data_TemplateCode" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>模板调用代码</title></head>
<body>
<h2>模板调用代码</h2>
<p>模板中按栏目ID(naviid)调用栏目数据。</p>
<table border="1">
<tr><th>栏目ID</th><th>栏目名称</th><th>模型</th><th>URL</th><th>下级栏目</th></tr>
<% foreach (System.Data.DataRow dr in _parentDat.Rows) { %>
<tr><td><%= dr["id"] %></td><td><%= HttpUtility.HtmlEncode(dr["name"]) %></td><td><%= HttpUtility.HtmlEncode(dr["modulename"]) %></td><td><%= getNaviUrl(dr["rewrite"].ToString()) %></td>
<td><% foreach (System.Data.DataRow s in _subDat(dr["id"].ToString()).Rows) { %><%= HttpUtility.HtmlEncode(s["name"]) %>(naviid=<%= s["id"] %>) <% } %></td></tr>
<% } %>
</table>
</body>
</html>
