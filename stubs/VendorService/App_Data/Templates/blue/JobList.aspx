<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<h2><%= getNaviName(naviid) %></h2><ul>
<% foreach (System.Data.DataRow dr in _jobListDat.Rows) { %><li><a href="<%= dr["url"] %>"><%= dr["postname"] %></a></li><% } %>
</ul><p><%= getJobPagesInfo %></p>
<!-- #include file="Foot.ascx" -->
