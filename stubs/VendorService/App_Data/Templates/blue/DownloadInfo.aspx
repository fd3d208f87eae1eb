<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<h2><%= _downloadTitle %></h2><p><%= _downloadFilename %> <%= FormatfileSize(_downloadFilesize) %> <a href="<%= getDownloadFileUrl(naviid, _downloadID) %>">下载</a></p>
<div><%= _downloadContent %></div>
<!-- #include file="Foot.ascx" -->
