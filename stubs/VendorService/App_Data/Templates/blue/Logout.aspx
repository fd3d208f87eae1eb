<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<p>已退出。<a href="<%= getUrl("default") %>">首页</a></p>
<!-- #include file="Foot.ascx" -->
