<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<h2><%= _artTitle %></h2><p><%= _artAddtime %></p>
<div><%= _artContent %></div>
<!-- #include file="Foot.ascx" -->
