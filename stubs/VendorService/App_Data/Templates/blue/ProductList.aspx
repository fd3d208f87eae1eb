<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<h2><%= getNaviName(naviid) %></h2><ul>
<% foreach (System.Data.DataRow dr in _productListDat.Rows) { %><li><a href="<%= dr["url"] %>"><%= dr["title"] %></a></li><% } %>
</ul><p><%= getProPagesInfo %></p>
<!-- #include file="Foot.ascx" -->
