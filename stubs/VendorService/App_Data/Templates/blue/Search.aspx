<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<h2>搜索：<%= HttpUtility.HtmlEncode(searchkey == "0" ? "" : searchkey) %></h2><ul>
<% foreach (System.Data.DataRow dr in _searchListDat.Rows) { %><li><a href="<%= dr["url"] %>"><%= dr["title"] %></a></li><% } %>
</ul><p><%= getSearchPagesInfo %></p>
<!-- #include file="Foot.ascx" -->
