<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<h2><%= _picTitle %></h2>
<% if (_picPicpath != "") { %><p><img src="/Upload/Picture/<%= _picPicpath %>" alt="" /></p><% } %>
<div><%= _picContent %></div>
<!-- #include file="Foot.ascx" -->
