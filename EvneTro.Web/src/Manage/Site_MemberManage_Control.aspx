<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Site_MemberManage_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>编辑会员</title></head>
<body>
<h2>编辑会员 <%= HttpUtility.HtmlEncode(_memberName) %></h2>
<p><a href="Site_MemberManage.aspx">会员管理</a></p>
<form method="post" action="Site_MemberManage_Control.aspx?com=alter&amp;memberid=<%= memberid %>&amp;membername=<%= HttpUtility.UrlEncode(_memberName) %>">
<p>会员组：<select name="memberClass_select"><option value="99">未分组</option>
<% foreach (System.Data.DataRow dr in _memberClassDat.Rows) { %><option value="<%= dr["id"] %>"<%= dr["id"].ToString() == _memberClassId ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% } %>
</select></p>
<p>新密码：<input type="password" name="memberPassword_txt" value="" /> (不修改请留空)</p>
<p>金币：<input type="text" name="memberGold_txt" value="<%= HttpUtility.HtmlAttributeEncode(_memberGold) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>昵称</th><td><%= HttpUtility.HtmlEncode(_memberNicheng) %></td><th>真实姓名</th><td><%= HttpUtility.HtmlEncode(_memberRealname) %></td></tr>
<tr><th>性别</th><td><%= _memberSex %></td><th>年龄</th><td><%= HttpUtility.HtmlEncode(_memberAge) %></td></tr>
<tr><th>邮箱</th><td><%= HttpUtility.HtmlEncode(_memberEmail) %></td><th>电话</th><td><%= HttpUtility.HtmlEncode(_memberPhone) %></td></tr>
<tr><th>在线联系</th><td><%= HttpUtility.HtmlEncode(_memberOnline) %></td><th>所在地</th><td><%= HttpUtility.HtmlEncode(_memberSeat) %></td></tr>
<tr><th>说明</th><td colspan="3"><%= HttpUtility.HtmlEncode(_memberExplain) %></td></tr>
<tr><th>审核</th><td><%= _memberAudit ? "已审核" : "未审核" %></td><th>登录次数</th><td><%= _memberLoginnumber %></td></tr>
<tr><th>注册时间</th><td><%= _memberAddtime %></td><th>最后登录</th><td><%= _memberLastlogintime %> <%= HttpUtility.HtmlEncode(_memberLastloginIP) %> <%= HttpUtility.HtmlEncode(_memberLastloginCity) %></td></tr>
</table>
</body>
</html>
