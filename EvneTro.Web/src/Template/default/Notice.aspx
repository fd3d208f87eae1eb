<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<div class="content"><h1>网站公告</h1><ul>
<% foreach (System.Data.DataRow dr in _noticeListDat.Rows) { %><li><a href="<%= dr["url"] %>"><%= dr["title"] %></a> <%= getTime3(dr["addtime"].ToString()) %></li><% } %>
</ul><div class="pager"><%= getNoticePagesInfo %></div></div>
<!-- #include file="Foot.ascx" -->
