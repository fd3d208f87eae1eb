<%@ Page Language="C#" Inherits="EvneTro.ManageCode.UserClass_Manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>身份权限</title></head>
<body>
<h2>身份权限</h2>
<p><a href="UserClass_Manage_Control.aspx?com=add">添加身份</a> <a href="Site_UserManage.aspx">管理员</a></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>名称</th><th>管理员数</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _userClassListDat.Rows) { %>
<tr><td><%= dr["id"] %></td><td class="classname"><%= HttpUtility.HtmlEncode(dr["name"]) %></td><td><%= dr["usernumber"] %></td>
<td><a href="UserClass_Manage_Control.aspx?com=alter&amp;classid=<%= dr["id"] %>">编辑</a> <a href="Site_UserManage.aspx?sift=<%= dr["id"] %>">管理员</a></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
</body>
</html>
