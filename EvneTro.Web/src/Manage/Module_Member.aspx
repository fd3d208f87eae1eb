<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Module_Member" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>会员模型配置</title></head>
<body>
<h2>会员模型配置</h2>
<p><a href="Module_Home.aspx">模型概览</a></p>
<form method="post" action="Module_Member.aspx">
<p><label><input type="checkbox" name="isreg_chk" value="1"<%= _isreg ? " checked" : "" %> />开放注册</label>
 <label><input type="checkbox" name="isaudit_chk" value="1"<%= _isaudit ? " checked" : "" %> />注册需审核</label></p>
<p>注册默认会员组：<select name="memberClass_select">
<% foreach (System.Data.DataRow dr in _memberClassDat.Rows) { %><option value="<%= dr["id"] %>"<%= dr["id"].ToString() == _memberclass ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% } %>
</select></p>
<p>注册赠送积分：<input type="text" name="gold_txt" value="<%= HttpUtility.HtmlAttributeEncode(_gold) %>" /></p>
<p>每次登录赠送积分：<input type="text" name="logingold_txt" value="<%= HttpUtility.HtmlAttributeEncode(_logingold) %>" /></p>
<p>注册后转向：<input type="text" name="regjumpurl_txt" value="<%= HttpUtility.HtmlAttributeEncode(_regjumpurl) %>" /></p>
<p>登录后转向：<input type="text" name="loginjumpurl_txt" value="<%= HttpUtility.HtmlAttributeEncode(_loginjumpurl) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
