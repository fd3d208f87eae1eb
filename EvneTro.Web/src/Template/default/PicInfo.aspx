<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<!-- #include file="Side.ascx" -->
<div class="content"><h1><%= _picTitle %></h1><p>发布时间：<%= _picAddtime %> 浏览：<%= _picClicks %></p>
<% if (_picPicpath != "") { %><p><img src="/Upload/Picture/<%= _picPicpath %>" alt="<%= _picTitle %>" /></p><% } %>
<% foreach (System.Data.DataRow dr in _picSetListDat.Rows) { %><p><img src="/Upload/Picture/<%= dr["picpath"] %>" alt="<%= dr["name"] %>" /></p><% } %>
<div><%= tagShow(_picContent) %></div>
<p>上一个：<%= _PicPrev %></p><p>下一个：<%= _PicNext %></p>
<% string reviewCom = "pic", reviewID = _picID; %><!-- #include file="Review.ascx" -->
</div>
<!-- #include file="Foot.ascx" -->
