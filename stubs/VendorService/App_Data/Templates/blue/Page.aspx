<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<h2><%= _pageName %></h2>
<div><%= _pageContent %></div>
<!-- #include file="Foot.ascx" -->
