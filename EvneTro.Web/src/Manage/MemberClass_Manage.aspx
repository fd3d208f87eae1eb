<%@ Page Language="C#" Inherits="EvneTro.ManageCode.MemberClass_Manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>会员组</title></head>
<body>
<h2>会员组</h2>
<p><a href="MemberClass_Manage_Control.aspx?com=add">添加会员组</a> <a href="Site_MemberManage.aspx">会员管理</a></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>名称</th><th>会员数</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _memberClassListDat.Rows) { %>
<tr><td><%= dr["id"] %></td><td class="classname"><%= HttpUtility.HtmlEncode(dr["name"]) %></td><td><%= dr["membernumber"] %></td>
<td><a href="MemberClass_Manage_Control.aspx?com=alter&amp;classid=<%= dr["id"] %>">编辑</a>
<input type="button" value="删除" onclick="delClass(<%= dr["id"] %>, '<%= HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["name"].ToString())) %>')" /></td></tr>
<% } %>
</table>
<div class="pages"><%= getPagesInfo %></div>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function delClass(id, name) { if (!confirm("确定删除会员组 " + name + " ?")) return; ajax("Ajax/MemberDispose.ashx", "com=delmemberclass&classid=" + id + "&classname=" + encodeURIComponent(name), function (r) { if (r == "1") location.reload(); else alert("删除失败!"); }); }
</script>
</body>
</html>
