<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<h2><%= _videoTitle %></h2>
<% if (_videoVideopath != "") { %><p><video src="<%= _videoVideopath.StartsWith("http") ? _videoVideopath : "/Upload/Video/" + _videoVideopath %>" controls></video></p><% } %>
<div><%= _videoContent %></div>
<!-- #include file="Foot.ascx" -->
