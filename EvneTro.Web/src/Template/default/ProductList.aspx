<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<!-- #include file="Side.ascx" -->
<div class="content"><h1><%= getNaviName(naviid) %></h1>
<p>分类：<a href="<%= getProductUrl(naviid, "0", brandid) %>">全部</a> <% foreach (System.Data.DataRow dr in _getProductClass(0, "naviid=" + naviid, "orderid asc,id asc").Rows) { %><a href="<%= getProductUrl(naviid, dr["id"].ToString(), brandid) %>"><%= dr["name"] %></a> <% } %></p>
<p>品牌：<a href="<%= getProductUrl(naviid, classid, "0") %>">全部</a> <% foreach (System.Data.DataRow dr in _getProductBrand(0, "naviid=" + naviid, "orderid asc,id asc").Rows) { %><a href="<%= getProductUrl(naviid, classid, dr["id"].ToString()) %>"><%= dr["name"] %></a> <% } %></p>
<ul class="pics">
<% foreach (System.Data.DataRow dr in _productListDat.Rows) { %><li><a href="<%= dr["url"] %>"><% if (dr["picpath"].ToString() != "") { %><img src="/Upload/Insets/<%= dr["picpath"] %>" alt="" /><br /><% } %><span <%= dr["diytitle"] %>><%= dr["title"] %></span></a> <%= dr["price"] %></li><% } %>
</ul><div class="pager"><%= getProPagesInfo %></div></div>
<!-- #include file="Foot.ascx" -->
