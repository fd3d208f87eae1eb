<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<% if (_isMemberLogin) { %><!-- #include file="MemberMenu.ascx" -->
<div class="content"><h1>修改密码</h1>
<form method="post" action="<%= getUrl("memberpassword") %>">
<p>当前密码：<input type="password" name="password0_text" /></p>
<p>新密码：<input type="password" name="password1_text" /></p>
<p><input type="submit" value="修改" /></p>
</form></div>
<% } else { %><p>请先<a href="<%= getUrl("login") %>">登录</a>。</p><% } %>
<!-- #include file="Foot.ascx" -->
