<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<% if (!_isMemberLogin) { %><p><a href="<%= getUrl("login") %>">登录</a></p><% } else { %>
<h2>会员中心</h2><p><%= _memberName %>（<%= _memberClassName %>） 积分：<%= _memberGold %></p>
<p><a href="<%= getUrl("memberinfo") %>">修改资料</a> <a href="<%= getUrl("memberpassword") %>">修改密码</a> <a href="<%= getUrl("memberreview") %>">我的评论</a> <a href="<%= getUrl("memberorder") %>">我的订单</a> <a href="<%= getUrl("memberjobengage") %>">我的应聘</a></p>
<% } %>
<!-- #include file="Foot.ascx" -->
