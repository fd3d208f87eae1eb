<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<% if (!_isMemberLogin) { %><p><a href="<%= getUrl("login") %>">登录</a></p><% } else { %>
<h2>我的评论</h2><ul>
<% foreach (System.Data.DataRow dr in memberReviewList.Rows) { %><li><%= dr["title"] %>：<%= HttpUtility.HtmlEncode(dr["content"]) %></li><% } %>
</ul>
<% } %>
<!-- #include file="Foot.ascx" -->
