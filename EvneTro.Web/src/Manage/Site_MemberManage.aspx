<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Site_MemberManage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>会员管理</title></head>
<body>
<h2>会员管理</h2>
<p><a href="MemberClass_Manage.aspx">会员组</a></p>
<form method="get" action="Site_MemberManage.aspx">
<p>会员组：<select name="sift"><option value="all">全部</option>
<% foreach (System.Data.DataRow dr in _memberClassDat.Rows) { %><option value="<%= dr["id"] %>"<%= dr["id"].ToString() == sift ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% } %>
</select> 会员名：<input type="text" name="membername" value="<%= HttpUtility.HtmlAttributeEncode(membername) %>" /> <input type="submit" value="查询" /></p>
</form>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>会员名</th><th>会员组</th><th>金币</th><th>登录次数</th><th>注册时间</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _memberDat.Rows) { %>
<tr><td><%= dr["id"] %></td><td class="membername"><%= HttpUtility.HtmlEncode(dr["membername"]) %></td><td><%= HttpUtility.HtmlEncode(dr["classname"]) %></td><td class="gold"><%= dr["gold"] %></td><td><%= dr["loginnumber"] %></td><td><%= getTime3(dr["addtime"].ToString()) %></td>
<td><a href="Site_MemberManage_Control.aspx?com=alter&amp;memberid=<%= dr["id"] %>&amp;membername=<%= HttpUtility.UrlEncode(dr["membername"].ToString()) %>">编辑</a>
<input type="button" value="删除" onclick="delMember(<%= dr["id"] %>, '<%= HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["membername"].ToString())) %>')" /></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function delMember(id, name) { if (!confirm("确定删除会员 " + name + " ?")) return; ajax("Ajax/MemberDispose.ashx", "com=delmember&memberid=" + id + "&membername=" + encodeURIComponent(name), function (r) { if (r == "1") location.reload(); else alert("删除失败!"); }); }
</script>
</body>
</html>
