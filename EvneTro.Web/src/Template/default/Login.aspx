<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<div class="content"><h1>会员登录</h1>
<form method="post" action="<%= getUrl("login") %>">
<p>用户名：<input type="text" name="username_text" /></p>
<p>密码：<input type="password" name="pw_text" /></p>
<p><input type="submit" value="登录" /> <a href="<%= getUrl("register") %>">注册新会员</a></p>
</form></div>
<!-- #include file="Foot.ascx" -->
