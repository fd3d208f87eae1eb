<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<!-- #include file="Side.ascx" -->
<div class="content"><h1><%= _artTitle %></h1><p>作者：<%= _artAuthor %> 来源：<%= _artSource %> 发布时间：<%= _artAddtime %> 浏览：<%= _artClick %></p>
<% foreach (System.Data.DataRow dr in _articlePicDat.Rows) { %><p><img src="/Upload/Picture/<%= dr["picpath"] %>" alt="<%= dr["name"] %>" /></p><% } %>
<div><%= tagShow(_artContent) %></div>
<p>上一篇：<%= _artPrev %></p><p>下一篇：<%= _artNext %></p>
<% string reviewCom = "article", reviewID = _artId; %><!-- #include file="Review.ascx" -->
</div>
<!-- #include file="Foot.ascx" -->
