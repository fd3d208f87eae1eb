<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<h2>会员注册</h2>
<form method="post" action="<%= getUrl("register") %>">
<p>用户名 <input type="text" name="username_text" /> 密码 <input type="password" name="pw_text" /></p>
<p>邮箱 <input type="text" name="email_text" /> <input type="submit" value="注册" /></p>
</form>
<!-- #include file="Foot.ascx" -->
