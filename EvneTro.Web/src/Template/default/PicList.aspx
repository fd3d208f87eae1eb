<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<!-- #include file="Side.ascx" -->
<div class="content"><h1><%= getNaviName(naviid) %></h1><ul class="pics">
<% foreach (System.Data.DataRow dr in _picListDat.Rows) { %><li><a href="<%= dr["url"] %>"><% if (dr["picpath"].ToString() != "") { %><img src="/Upload/Insets/<%= dr["picpath"] %>" alt="" /><br /><% } %><span <%= dr["diytitle"] %>><%= dr["title"] %></span></a></li><% } %>
</ul><div class="pager"><%= getPicPagesInfo %></div></div>
<!-- #include file="Foot.ascx" -->
