<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<p>文件不存在。<a href="<%= getNaviUrl(naviid) %>">返回</a></p>
<!-- #include file="Foot.ascx" -->
