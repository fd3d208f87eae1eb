<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<% if (!_isMemberLogin) { %><p><a href="<%= getUrl("login") %>">登录</a></p><% } else { %>
<h2>修改资料</h2>
<form method="post" action="<%= getUrl("memberinfo") %>">
<p>昵称 <input type="text" name="nicheng_text" value="<%= HttpUtility.HtmlAttributeEncode(_memberNickName) %>" /> 真实姓名 <input type="text" name="realname_text" value="<%= HttpUtility.HtmlAttributeEncode(_memberRealName) %>" /></p>
<p>性别 <select name="sex_radio"><option value="1">男</option><option value="0"<%= _memberSex == "男" ? "" : " selected=\"selected\"" %>>女</option></select> 年龄 <input type="text" name="age_select" size="3" value="<%= _memberAge %>" /></p>
<p>QQ/MSN <input type="text" name="onlinetools_text" value="<%= HttpUtility.HtmlAttributeEncode(_memberOnline) %>" /> 电话 <input type="text" name="phone_text" value="<%= HttpUtility.HtmlAttributeEncode(_memberPhone) %>" /></p>
<p>说明 <textarea name="explain_text" rows="3" cols="40"><%= HttpUtility.HtmlEncode(_memberExplain) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
<% } %>
<!-- #include file="Foot.ascx" -->
