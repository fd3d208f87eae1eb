<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_MessageList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= HttpUtility.HtmlEncode(naviname) %> - 留言列表</title></head>
<body>
<h2><%= HttpUtility.HtmlEncode(naviname) %> - 留言列表</h2>
<form method="get" action="Content_MessageList.aspx">
<input type="hidden" name="naviid" value="<%= naviid %>" /><input type="hidden" name="naviname" value="<%= HttpUtility.HtmlAttributeEncode(naviname) %>" />
审核：<select name="sift"><option value="all">全部</option><option value="1"<%= sift == "1" ? " selected" : "" %>>已审核</option><option value="0"<%= sift == "0" ? " selected" : "" %>>未审核</option></select>
回复：<select name="reply"><option value="all">全部</option><option value="1"<%= reply == "1" ? " selected" : "" %>>已回复</option><option value="0"<%= reply == "0" ? " selected" : "" %>>未回复</option></select>
内容：<input type="text" name="key" value="<%= HttpUtility.HtmlAttributeEncode(key) %>" /> <input type="submit" value="搜索" />
</form>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>留言者</th><th>内容</th><th>联系方式</th><th>IP</th><th>时间</th><th>审核</th><th>回复</th></tr>
<% foreach (System.Data.DataRow dr in _messageListDat.Rows) { %>
<tr><td><%= dr["id"] %></td><td><%= HttpUtility.HtmlEncode(dr["nickname"]) %><%= dr["membername"].ToString() != "" ? " (" + HttpUtility.HtmlEncode(dr["membername"]) + ")" : "" %></td>
<td><%= HttpUtility.HtmlEncode(dr["content"]) %></td><td><%= HttpUtility.HtmlEncode(dr["contact"]) %></td><td><%= HttpUtility.HtmlEncode(dr["ip"]) %></td>
<td><%= getTime4(dr["addtime"].ToString()) %></td><td><%= dr["isaudit"].ToString() == "True" ? "已审核" : "未审核" %></td><td><%= dr["replynumber"] %></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
</body>
</html>
