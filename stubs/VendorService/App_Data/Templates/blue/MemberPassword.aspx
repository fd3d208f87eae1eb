<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<% if (!_isMemberLogin) { %><p><a href="<%= getUrl("login") %>">登录</a></p><% } else { %>
<h2>修改密码</h2>
<form method="post" action="<%= getUrl("memberpassword") %>">
<p>当前密码 <input type="password" name="password0_text" /> 新密码 <input type="password" name="password1_text" /> <input type="submit" value="修改" /></p>
</form>
<% } %>
<!-- #include file="Foot.ascx" -->
