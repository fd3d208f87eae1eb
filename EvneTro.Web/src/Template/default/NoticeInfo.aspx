<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<div class="content"><p><a href="<%= getUrl("notice") %>">网站公告</a></p><h1><%= _noticeTitle %></h1><p>发布时间：<%= _noticeAddtime %> 浏览：<%= _noticeClick %></p>
<div><%= _noticeContent %></div></div>
<!-- #include file="Foot.ascx" -->
