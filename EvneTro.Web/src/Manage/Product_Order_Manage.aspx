<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Product_Order_Manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>产品订单</title></head>
<body>
<h2>产品订单</h2>
<form method="get" action="Product_Order_Manage.aspx">
栏目：<select name="naviid"><option value="">全部</option><% foreach (System.Data.DataRow dr in _navibarDat.Rows) { %><option value="<%= dr["id"] %>"<%= dr["id"].ToString() == naviid ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% } %></select>
状态：<select name="sift"><option value="all">全部</option><option value="1"<%= sift == "1" ? " selected" : "" %>>已处理</option><option value="0"<%= sift == "0" ? " selected" : "" %>>未处理</option></select>
订单号：<input type="text" name="barcode" value="<%= HttpUtility.HtmlAttributeEncode(barcode) %>" />
日期：<input type="date" name="time1" value="<%= HttpUtility.HtmlAttributeEncode(time1) %>" /> 至 <input type="date" name="time2" value="<%= HttpUtility.HtmlAttributeEncode(time2) %>" />
<input type="submit" value="搜索" />
</form>
<p class="msg" id="msg" style="color:#c00"></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>订单号</th><th>产品</th><th>单价</th><th>数量</th><th>会员</th><th>时间</th><th>状态</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _orderListDat.Rows) { bool done = dr["state"].ToString() == "True"; string bc = HttpUtility.JavaScriptStringEncode(dr["barcode"].ToString()); %>
<tr class="row">
<td><%= HttpUtility.HtmlEncode(dr["barcode"]) %></td>
<td><%= HttpUtility.HtmlEncode(dr["title"]) %></td>
<td><%= dr["price"] %></td>
<td><%= dr["number"] %></td>
<td><%= HttpUtility.HtmlEncode(dr["membername"]) %> <%= HttpUtility.HtmlEncode(dr["realname"]) %> <%= HttpUtility.HtmlEncode(dr["phone"]) %></td>
<td><%= getTime2(dr["addtime"].ToString()) %></td>
<td class="state"><%= done ? "已处理" : "未处理" %> <input type="button" value="<%= done ? "设为未处理" : "设为已处理" %>" onclick="act('com=productorderstate&oid=<%= dr["id"] %>&now=<%= done ? 0 : 1 %>&barcode=<%= bc %>')" /></td>
<td><input type="button" value="详情" onclick="show(<%= dr["id"] %>)" /> <input type="button" value="删除" onclick="if (confirm('确定删除?')) act('com=delorder&oid=<%= dr["id"] %>&barcode=<%= bc %>')" /></td>
</tr>
<% } %>
</table>
<div class="pager"><%= getPagesInfo %></div>
<pre id="detail"></pre>
<script>
function post(data, cb) { var x = new XMLHttpRequest(); x.open("POST", "Ajax/Product.ashx", true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function act(data) { post(data, function (r) { if (r == "1") location.reload(); else document.getElementById("msg").innerHTML = "操作失败!"; }); }
function show(id) { post("com=getorder&oid=" + id, function (r) { document.getElementById("detail").textContent = r; }); }
</script>
</body>
</html>
