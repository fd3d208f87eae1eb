<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<!-- #include file="Side.ascx" -->
<div class="content"><h1><%= getNaviName(naviid) %></h1>
<p>分类：<a href="<%= getDownloadUrl(naviid, "0") %>">全部</a> <% foreach (System.Data.DataRow dr in _getDownloadClass(0, "naviid=" + naviid, "orderid asc,id asc").Rows) { %><a href="<%= getDownloadUrl(naviid, dr["id"].ToString()) %>"><%= dr["name"] %></a> <% } %></p>
<ul>
<% foreach (System.Data.DataRow dr in _downloadListDat.Rows) { %><li><a href="<%= dr["url"] %>" <%= dr["diytitle"] %>><%= dr["title"] %></a> <%= FormatfileSize(dr["filesize"].ToString()) %> <a href="<%= getDownloadFileUrl(naviid, dr["id"].ToString()) %>">下载</a></li><% } %>
</ul><div class="pager"><%= getDownLoadPagesInfo %></div></div>
<!-- #include file="Foot.ascx" -->
