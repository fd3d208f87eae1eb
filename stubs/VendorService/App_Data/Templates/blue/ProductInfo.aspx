<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<h2><%= _proTitle %></h2><p>价格：<%= _proPrice %></p>
<div><%= _proContent %></div>
<!-- #include file="Foot.ascx" -->
