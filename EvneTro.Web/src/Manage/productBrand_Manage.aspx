<%@ Page Language="C#" Inherits="EvneTro.ManageCode.ProductBrand_Manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>产品品牌</title></head>
<body>
<h2>产品品牌 - <%= HttpUtility.HtmlEncode(naviname) %></h2>
<% string q = "naviid=" + HttpUtility.UrlEncode(naviid) + "&amp;naviname=" + HttpUtility.UrlEncode(naviname); %>
<p><a href="productBrand_Manage_Control.aspx?com=add&amp;<%= q %>">添加品牌</a> <a href="Content_ProductList.aspx?<%= q %>">产品列表</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>图标</th><th>名称</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow top in _Dat.Rows) { var rows = new System.Collections.Generic.List<System.Data.DataRow> { top }; foreach (System.Data.DataRow s in _productBrandSonDat(naviid, top["id"].ToString()).Rows) rows.Add(s); foreach (System.Data.DataRow dr in rows) { string name = HttpUtility.JavaScriptStringEncode(dr["name"].ToString()); %>
<tr class="row">
<td><%= dr["id"] %></td>
<td><% if (dr["picpath"].ToString() != "") { %><img src="/Upload/Ico/<%= dr["picpath"] %>" alt="" height="30" /><% } %></td>
<td class="name"><%= dr["parent"].ToString() == "0" ? "" : "├ " %><a href="productBrand_Manage_Control.aspx?com=alter&amp;brandid=<%= dr["id"] %>&amp;<%= q %>"><%= HttpUtility.HtmlEncode(dr["name"]) %></a></td>
<td><%= dr["orderid"] %></td>
<td><input type="button" value="上移" onclick="move('upward', <%= dr["id"] %>, <%= dr["orderid"] %>, <%= dr["parent"] %>)" /> <input type="button" value="下移" onclick="move('downward', <%= dr["id"] %>, <%= dr["orderid"] %>, <%= dr["parent"] %>)" />
<input type="button" value="删除" onclick="if (confirm('确定删除?')) act('com=delproductbrand&brandid=<%= dr["id"] %>&brandname=' + encodeURIComponent('<%= name %>') + '&picfile=' + encodeURIComponent('<%= HttpUtility.JavaScriptStringEncode(dr["picpath"].ToString()) %>'))" /></td>
</tr>
<% } } %>
</table>
<div class="pager"><%= getPagesInfo %></div>
<script>
function act(data) { var x = new XMLHttpRequest(); x.open("POST", "Ajax/Product.ashx", true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) { var r = x.responseText; if (r == "1") location.reload(); else document.getElementById("msg").innerHTML = r == "2" ? "已经到头了,不能再移动!" : "操作失败!"; } }; x.send(data); }
function move(way, id, orderid, parent) { act("com=" + way + "productbrand&objectid=" + id + "&orderid=" + orderid + "&parentid=" + parent + "&naviid=<%= HttpUtility.JavaScriptStringEncode(naviid) %>&naviname=" + encodeURIComponent("<%= HttpUtility.JavaScriptStringEncode(naviname) %>")); }
</script>
</body>
</html>
