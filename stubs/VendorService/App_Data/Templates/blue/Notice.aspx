<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<h2>网站公告</h2><ul>
<% foreach (System.Data.DataRow dr in _noticeListDat.Rows) { %><li><a href="<%= dr["url"] %>"><%= dr["title"] %></a></li><% } %>
</ul><p><%= getNoticePagesInfo %></p>
<!-- #include file="Foot.ascx" -->
