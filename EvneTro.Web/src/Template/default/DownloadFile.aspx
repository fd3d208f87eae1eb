<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<p>文件不存在或已被删除。<a href="<%= getNaviUrl(naviid) %>">返回<%= getNaviName(naviid) %></a></p>
<!-- #include file="Foot.ascx" -->
