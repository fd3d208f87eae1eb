<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<% if (_isMemberLogin) { %><!-- #include file="MemberMenu.ascx" -->
<div class="content"><h1>修改资料</h1>
<form method="post" action="<%= getUrl("memberinfo") %>">
<p>用户名：<%= _memberName %> 邮箱：<%= _memberEmail %></p>
<p>昵称：<input type="text" name="nicheng_text" value="<%= HttpUtility.HtmlAttributeEncode(_memberNickName) %>" /></p>
<p>真实姓名：<input type="text" name="realname_text" value="<%= HttpUtility.HtmlAttributeEncode(_memberRealName) %>" /></p>
<p>性别：<label><input type="radio" name="sex_radio" value="1"<%= _memberSex == "男" ? " checked=\"checked\"" : "" %> />男</label> <label><input type="radio" name="sex_radio" value="0"<%= _memberSex == "男" ? "" : " checked=\"checked\"" %> />女</label></p>
<p>年龄：<select name="age_select"><% for (int a = 10; a <= 80; a++) { %><option value="<%= a %>"<%= a.ToString() == _memberAge ? " selected=\"selected\"" : "" %>><%= a %></option><% } %></select></p>
<p>QQ/MSN：<input type="text" name="onlinetools_text" value="<%= HttpUtility.HtmlAttributeEncode(_memberOnline) %>" /></p>
<p>电话：<input type="text" name="phone_text" value="<%= HttpUtility.HtmlAttributeEncode(_memberPhone) %>" /></p>
<p>个人说明：<textarea name="explain_text" rows="4" cols="50"><%= HttpUtility.HtmlEncode(_memberExplain) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form></div>
<% } else { %><p>请先<a href="<%= getUrl("login") %>">登录</a>。</p><% } %>
<!-- #include file="Foot.ascx" -->
