<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<!-- #include file="Side.ascx" -->
<div class="content"><h1><%= _pageName %></h1>
<% if (_pageImg != "") { %><p><img src="/Upload/Picture/<%= _pageImg %>" alt="<%= _pageName %>" /></p><% } %>
<div><%= tagShow(_pageContent) %></div>
<% foreach (System.Data.DataRow dr in _pageItemListDat.Rows) { %><h3><%= dr["name"] %></h3><div><%= dr["content"] %></div><% } %>
</div>
<!-- #include file="Foot.ascx" -->
