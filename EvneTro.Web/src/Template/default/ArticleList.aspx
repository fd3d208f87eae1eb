<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<!-- #include file="Side.ascx" -->
<div class="content"><h1><%= getNaviName(naviid) %></h1><ul>
<% foreach (System.Data.DataRow dr in _articleListDat.Rows) { %><li><a href="<%= dr["url"] %>" <%= dr["diytitle"] %>><%= dr["title"] %></a> <%= getTime3(dr["addtime"].ToString()) %></li><% } %>
</ul><div class="pager"><%= getArticlePagesInfo %></div></div>
<!-- #include file="Foot.ascx" -->
