<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Site_UserLog" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>操作日志</title></head>
<body>
<h2>操作日志</h2>
<form method="get" action="Site_UserLog.aspx">
<p>类型：<select name="sift"><option value="all">全部</option>
<% string[] logTypes = { "登录", "添加", "编辑", "删除", "系统管理", "备忘录" }; for (int t = 0; t < logTypes.Length; t++) { %><option value="<%= t %>"<%= t.ToString() == sift ? " selected" : "" %>><%= logTypes[t] %></option><% } %>
</select> 管理员：<input type="text" name="username" value="<%= HttpUtility.HtmlAttributeEncode(userName) %>" /> <input type="submit" value="查询" /></p>
</form>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>类型</th><th>管理员</th><th>内容</th><th>页面</th><th>IP</th><th>时间</th></tr>
<% foreach (System.Data.DataRow dr in _UserLogDat.Rows) { int type; int.TryParse(dr["type"].ToString(), out type); %>
<tr><td><%= dr["id"] %></td><td><%= type >= 0 && type < logTypes.Length ? logTypes[type] : dr["type"].ToString() %></td><td><%= HttpUtility.HtmlEncode(dr["username"]) %></td><td class="intro"><%= HttpUtility.HtmlEncode(dr["intro"]) %></td><td><%= HttpUtility.HtmlEncode(dr["objectpage"]) %></td><td><%= HttpUtility.HtmlEncode(dr["ip"]) %></td><td><%= dr["addtime"] %></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
</body>
</html>
