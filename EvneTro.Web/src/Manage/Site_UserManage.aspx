<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Site_UserManage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员</title></head>
<body>
<h2>管理员</h2>
<p><a href="Site_UserManage_Control.aspx?com=add">添加管理员</a> <a href="UserClass_Manage.aspx">身份权限</a></p>
<form method="get" action="Site_UserManage.aspx">
<p>身份：<select name="sift"><option value="all">全部</option>
<% foreach (System.Data.DataRow dr in _userClassDat.Rows) { %><option value="<%= dr["id"] %>"<%= dr["id"].ToString() == sift ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% } %>
</select> <input type="submit" value="查询" /></p>
</form>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>用户名</th><th>身份</th><th>登录次数</th><th>最后登录</th><th>添加时间</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _userDat.Rows) { %>
<tr><td><%= dr["id"] %></td><td class="username"><%= HttpUtility.HtmlEncode(dr["username"]) %></td><td><%= HttpUtility.HtmlEncode(dr["classname"]) %></td><td><%= dr["loginnumber"] %></td><td><%= dr["lastlogintime"] %> <%= HttpUtility.HtmlEncode(dr["lastloginip"]) %></td><td><%= getTime3(dr["addtime"].ToString()) %></td>
<td><a href="Site_UserManage_Control.aspx?com=alter&amp;userid=<%= dr["id"] %>">编辑</a> <a href="Site_Memorandum.aspx?userid=<%= dr["id"] %>">备忘录</a></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
</body>
</html>
