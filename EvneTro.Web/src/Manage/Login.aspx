<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>后台登录</title></head>
<body>
<h1>后台登录</h1>
<p class="msg" style="color:#c00"><%= _loginMessage %></p>
<form method="post" action="Login.aspx">
<p>用户名：<input type="text" name="username" value="<%= HttpUtility.HtmlAttributeEncode(getHistoryLoginUser) %>" /></p>
<p>密　码：<input type="password" name="password" /></p>
<p>验证码：<input type="text" name="verifycode" size="6" /> <img src="Ajax/VerifyCode.ashx" alt="验证码" onclick="this.src='Ajax/VerifyCode.ashx?'+Math.random()" /></p>
<p><input type="submit" value="登录" /></p>
</form>
</body>
</html>
