<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_JobList" %>
<% string navi = "naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname); %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= HttpUtility.HtmlEncode(naviname) %> - 招聘职位</title></head>
<body>
<h2><%= HttpUtility.HtmlEncode(naviname) %> - 招聘职位</h2>
<p><a href="Content_JobList_Control.aspx?com=add&amp;<%= HttpUtility.HtmlAttributeEncode(navi) %>">添加职位</a>
<a href="Content_JobEngage.aspx?<%= HttpUtility.HtmlAttributeEncode(navi) %>">应聘简历</a></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>职位</th><th>部门</th><th>地点</th><th>人数</th><th>待遇</th><th>有效期</th><th>应聘</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _jobListDat.Rows) { %>
<tr><td><%= dr["id"] %></td>
<td><span style="color:<%= HttpUtility.HtmlAttributeEncode(dr["t_color"].ToString()) %>;<%= dr["t_isbold"].ToString() == "True" ? "font-weight:bold" : "" %>"><%= HttpUtility.HtmlEncode(dr["postname"]) %></span></td>
<td><%= HttpUtility.HtmlEncode(dr["department"]) %></td><td><%= HttpUtility.HtmlEncode(dr["place"]) %></td><td><%= dr["postnumber"] %></td><td><%= HttpUtility.HtmlEncode(dr["pay"]) %></td>
<td><%= getTime3(dr["starttime"].ToString()) %> ~ <%= getTime3(dr["lasttime"].ToString()) %></td>
<td><a href="Content_JobEngage.aspx?jobid=<%= dr["id"] %>&amp;<%= HttpUtility.HtmlAttributeEncode(navi) %>"><%= dr["engagenumber"] %> 份</a></td>
<td><a href="Content_JobList_Control.aspx?com=alter&amp;jobid=<%= dr["id"] %>&amp;<%= HttpUtility.HtmlAttributeEncode(navi) %>">编辑</a></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
</body>
</html>
