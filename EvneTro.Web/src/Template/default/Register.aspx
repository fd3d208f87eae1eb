<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<div class="content"><h1>会员注册</h1>
<form method="post" action="<%= getUrl("register") %>">
<p>用户名：<input type="text" name="username_text" /></p>
<p>密码：<input type="password" name="pw_text" /></p>
<p>昵称：<input type="text" name="nicheng_text" /></p>
<p>真实姓名：<input type="text" name="realname_text" /></p>
<p>性别：<label><input type="radio" name="sex_radio" value="1" checked="checked" />男</label> <label><input type="radio" name="sex_radio" value="0" />女</label></p>
<p>年龄：<select name="age_select"><% for (int a = 10; a <= 80; a++) { %><option value="<%= a %>"><%= a %></option><% } %></select></p>
<p>邮箱：<input type="text" name="email_text" /></p>
<p>所在地：<% string seatName = "seat"; %><!-- #include file="Seat.ascx" --></p>
<p>QQ/MSN：<input type="text" name="onlinetools_text" /></p>
<p>电话：<input type="text" name="phone_text" /></p>
<p>个人说明：<textarea name="explain_text" rows="4" cols="50"></textarea></p>
<p><input type="submit" value="注册" /></p>
</form></div>
<!-- #include file="Foot.ascx" -->
