<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<p>您已退出登录。<a href="<%= getUrl("default") %>">返回首页</a></p>
<!-- #include file="Foot.ascx" -->
