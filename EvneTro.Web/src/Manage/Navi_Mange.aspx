<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Navi_Mange" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>栏目管理</title></head>
<body>
<h2>栏目管理</h2>
<p><a href="Navi_Add.aspx?com=add">添加栏目</a> | <a href="Navi_Rewrite.aspx">栏目URL</a> | <a href="Navi_SysRewrite.aspx">自定义URL</a> | <a href="Module_Home.aspx">模型概览</a>
 | <input type="button" value="更新栏目缓存" onclick="act('com=updatenavicache')" /> <input type="button" value="更新URL规则" onclick="act('com=updatenavirewrite')" /></p>
<table border="1">
<tr><th>ID</th><th>栏目名称</th><th>模型</th><th>URL</th><th>排序</th><th>推广关键词</th><th>推广描述</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _naviParenDat.Rows) { System.Data.DataTable son = _naviSonDat(dr["id"].ToString()); for (int i = -1; i < son.Rows.Count; i++) { System.Data.DataRow r = i < 0 ? dr : son.Rows[i]; string nm = HttpUtility.JavaScriptStringEncode(r["name"].ToString()); %>
<tr id="navi_<%= r["id"] %>">
<td><%= r["id"] %></td>
<td><%= i < 0 ? "" : "&nbsp;&nbsp;├ " %><a href="Navi_Add.aspx?com=alter&amp;naviid=<%= r["id"] %>"><%= HttpUtility.HtmlEncode(r["name"]) %></a><%= r["ishide"].ToString() == "True" ? " (隐藏)" : "" %></td>
<td><%= HttpUtility.HtmlEncode(r["modulename"]) %></td>
<td><a href="<%= getNaviUrl(r["rewrite"].ToString()) %>" target="_blank"><%= getNaviUrl(r["rewrite"].ToString()) %></a></td>
<td><a href="javascript:act('com=upward&amp;objectid=<%= r["id"] %>&amp;orderid=<%= r["orderid"] %>&amp;naviparent=<%= r["parent"] %>')">上移</a> <a href="javascript:act('com=downward&amp;objectid=<%= r["id"] %>&amp;orderid=<%= r["orderid"] %>&amp;naviparent=<%= r["parent"] %>')">下移</a></td>
<td><input type="text" value="<%= HttpUtility.HtmlAttributeEncode(r["keyword"].ToString()) %>" onchange="act('com=promotion&amp;type=key&amp;objectid=<%= r["id"] %>&amp;naviname=' + encodeURIComponent('<%= nm %>') + '&amp;content=' + encodeURIComponent(this.value))" /></td>
<td><input type="text" value="<%= HttpUtility.HtmlAttributeEncode(r["description"].ToString()) %>" onchange="act('com=promotion&amp;type=desc&amp;objectid=<%= r["id"] %>&amp;naviname=' + encodeURIComponent('<%= nm %>') + '&amp;content=' + encodeURIComponent(this.value))" /></td>
<td><a href="Navi_Add.aspx?com=alter&amp;naviid=<%= r["id"] %>">编辑</a> <a href="javascript:act('com=addpreliminarydata&amp;moduleid=<%= r["moduleid"] %>&amp;naviid=<%= r["id"] %>', '为该栏目添加示例数据?')">示例数据</a>
<% if (r["isparent"].ToString() == "0") { %><a href="javascript:act('com=delnavi&amp;naviid=<%= r["id"] %>&amp;navimodule=<%= r["moduleid"] %>&amp;naviname=' + encodeURIComponent('<%= nm %>'), '删除栏目将同时删除栏目下的全部内容，确定删除?')">删除</a><% } else { %><span title="请先删除下级栏目">删除</span><% } %></td>
</tr>
<% } } %>
</table>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function act(data, ask) { if (ask && !confirm(ask)) return; ajax("Ajax/Navi.ashx", data, function (r) { if (r == "1") location.reload(); else alert(r == "2" ? "已经到头了!" : "操作失败!"); }); }
</script>
</body>
</html>
