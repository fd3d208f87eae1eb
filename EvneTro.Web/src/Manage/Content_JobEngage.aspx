<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_JobEngage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>应聘简历</title></head>
<body>
<h2><%= HttpUtility.HtmlEncode(naviname) %> - 应聘简历</h2>
<p><a href="Content_JobList.aspx?naviid=<%= HttpUtility.UrlEncode(naviid) %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>">职位列表</a></p>
<form method="get" action="Content_JobEngage.aspx">
<input type="hidden" name="naviid" value="<%= HttpUtility.HtmlAttributeEncode(naviid) %>" /><input type="hidden" name="naviname" value="<%= HttpUtility.HtmlAttributeEncode(naviname) %>" />
职位：<select name="jobid"><option value="">全部职位</option><% foreach (System.Data.DataRow j in _jobDat.Rows) { %><option value="<%= j["id"] %>"<%= j["id"].ToString() == jobid ? " selected" : "" %>><%= HttpUtility.HtmlEncode(j["postname"]) %></option><% } %></select>
姓名：<input type="text" name="realname" value="<%= HttpUtility.HtmlAttributeEncode(realname) %>" /> <input type="submit" value="搜索" />
</form>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>姓名</th><th>性别</th><th>年龄</th><th>应聘职位</th><th>电话</th><th>邮箱</th><th>地址</th><th>照片</th><th>时间</th></tr>
<% foreach (System.Data.DataRow dr in _engageListDat.Rows) { %>
<tr><td><%= dr["id"] %></td><td><%= HttpUtility.HtmlEncode(dr["realname"]) %></td><td><%= dr["sex"].ToString() == "True" ? "男" : "女" %></td><td><%= dr["age"] %></td>
<td><%= HttpUtility.HtmlEncode(dr["postname"]) %></td><td><%= HttpUtility.HtmlEncode(dr["tel"]) %></td><td><%= HttpUtility.HtmlEncode(dr["email"]) %></td><td><%= HttpUtility.HtmlEncode(dr["address"]) %></td>
<td><% if (dr["photo"].ToString() != "") { %><a href="/Upload/Job_Pic/<%= HttpUtility.HtmlAttributeEncode(dr["photo"].ToString()) %>" target="_blank">查看</a><% } %></td>
<td><%= getTime4(dr["addtime"].ToString()) %></td></tr>
<tr><td></td><td colspan="9">学历：<%= HttpUtility.HtmlEncode(dr["education"]) %>　专业：<%= HttpUtility.HtmlEncode(dr["professional"]) %>　工作经历：<%= HttpUtility.HtmlEncode(dr["jobexperience"]) %>　说明：<%= HttpUtility.HtmlEncode(dr["explain"]) %></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
</body>
</html>
