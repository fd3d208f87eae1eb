<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Show_OnlineTools_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑在线通讯" : "添加在线通讯" %></title></head>
<body>
<h2><%= com == "alter" ? "编辑在线通讯" : "添加在线通讯" %></h2>
<p><a href="Show_OnlineTools.aspx">在线通讯</a></p>
<form method="post" action="Show_OnlineTools_Control.aspx?com=<%= com %>&amp;id=<%= oid %>">
<p>类型：<select name="type_select">
<% foreach (System.Data.DataRow dr in _onlineToolsTypeDat.Rows) { %><option value="<%= dr["id"] %>"<%= com == "alter" && dr["id"].ToString() == _typeid ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% } %>
</select></p>
<p>账号：<input type="text" name="account_txt" value="<%= com == "alter" ? HttpUtility.HtmlAttributeEncode(_account) : "" %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
