<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<!-- #include file="Side.ascx" -->
<div class="content"><h1><%= getNaviName(naviid) %></h1><table><tr><th>职位</th><th>部门</th><th>地点</th><th>人数</th><th>截止日期</th><th></th></tr>
<% foreach (System.Data.DataRow dr in _jobListDat.Rows) { %><tr><td><a href="<%= dr["url"] %>" <%= dr["diytitle"] %>><%= dr["postname"] %></a></td><td><%= dr["department"] %></td><td><%= dr["place"] %></td><td><%= dr["postnumber"] %></td><td><%= getTime3(dr["lasttime"].ToString()) %></td><td><a href="<%= getJobEngageUrl(naviid, dr["id"].ToString()) %>">应聘</a></td></tr><% } %>
</table><div class="pager"><%= getJobPagesInfo %></div></div>
<!-- #include file="Foot.ascx" -->
