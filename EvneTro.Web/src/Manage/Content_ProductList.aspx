<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_ProductList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>产品列表</title></head>
<body>
<h2>产品列表 - <%= HttpUtility.HtmlEncode(naviname) %></h2>
<p><% string q = "naviid=" + HttpUtility.UrlEncode(naviid) + "&amp;naviname=" + HttpUtility.UrlEncode(naviname); %><a href="Content_ProductList_Control.aspx?com=add&amp;<%= q %>">添加产品</a> <a href="ProductClass_Manage.aspx?<%= q %>">产品分类</a> <a href="productBrand_Manage.aspx?<%= q %>">产品品牌</a> <a href="Content_ProductReview.aspx?<%= q %>">产品评论</a> <a href="Product_Order_Manage.aspx?<%= q %>">产品订单</a> <a href="Content_ProductAttention.aspx?<%= q %>">产品关注</a></p>
<form method="get" action="Content_ProductList.aspx">
<input type="hidden" name="naviid" value="<%= HttpUtility.HtmlAttributeEncode(naviid) %>" /><input type="hidden" name="naviname" value="<%= HttpUtility.HtmlAttributeEncode(naviname) %>" />
标题：<input type="text" name="key" value="<%= HttpUtility.HtmlAttributeEncode(key) %>" />
分类：<select name="classid"><option value="0">全部</option><% foreach (System.Data.DataRow dr in _productClassDat(naviid).Rows) { %><option value="<%= dr["id"] %>"<%= dr["id"].ToString() == classid ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% foreach (System.Data.DataRow sr in _productClassSonDat(naviid, dr["id"].ToString()).Rows) { %><option value="<%= sr["id"] %>"<%= sr["id"].ToString() == classid ? " selected" : "" %>>├ <%= HttpUtility.HtmlEncode(sr["name"]) %></option><% } } %></select>
品牌：<select name="brandid"><option value="0">全部</option><% foreach (System.Data.DataRow dr in _productBrandDat(naviid).Rows) { %><option value="<%= dr["id"] %>"<%= dr["id"].ToString() == brandid ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% foreach (System.Data.DataRow sr in _productBrandSonDat(naviid, dr["id"].ToString()).Rows) { %><option value="<%= sr["id"] %>"<%= sr["id"].ToString() == brandid ? " selected" : "" %>>├ <%= HttpUtility.HtmlEncode(sr["name"]) %></option><% } } %></select>
<select name="sift"><option value="all">全部</option><% for (int i = 1; i <= 3; i++) { %><option value="<%= i %>"<%= sift == i.ToString() ? " selected" : "" %>><%= new string[] { "", "推荐", "推新", "幻灯" }[i] %></option><% } %></select>
<input type="submit" value="搜索" />
</form>
<p class="msg" id="msg" style="color:#c00"></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>标题</th><th>分类</th><th>品牌</th><th>价格</th><th>属性</th><th>图片</th><th>评论</th><th>添加时间</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _productListDat.Rows) { %>
<tr class="row">
<td><%= dr["id"] %></td>
<td class="title"><a href="Content_ProductList_Control.aspx?com=alter&amp;proid=<%= dr["id"] %>&amp;<%= q %>"><%= HttpUtility.HtmlEncode(dr["title"]) %></a></td>
<td class="class"><%= HttpUtility.HtmlEncode(dr["classname"]) %></td>
<td class="brand"><%= HttpUtility.HtmlEncode(dr["brandname"]) %></td>
<td class="price"><%= dr["price"] %></td>
<td><% for (int i = 1; i <= 3; i++) { bool on = dr["attribute" + i].ToString() == "True"; %><input type="button" class="attr<%= i %><%= on ? " on" : "" %>" value="<%= (on ? "取消" : "") + new string[] { "", "推荐", "推新", "幻灯" }[i] %>" onclick="act('com=attribute&proid=<%= dr["id"] %>&number=<%= i %>&now=<%= on ? 1 : 0 %>&log=' + encodeURIComponent('设置产品属性[<%= HttpUtility.JavaScriptStringEncode(dr["title"].ToString()) %>]'))" /><% } %></td>
<td><%= dr["picnumber"] %></td>
<td><%= dr["review"] %></td>
<td><%= getTime2(dr["addtime"].ToString()) %></td>
<td><input type="button" value="删除" onclick="if (confirm('确定删除?')) act('com=delproduct&proid=<%= dr["id"] %>&protitle=' + encodeURIComponent('<%= HttpUtility.JavaScriptStringEncode(dr["title"].ToString()) %>'))" /></td>
</tr>
<% } %>
</table>
<div class="pager"><%= getPagesInfo %></div>
<script>
function act(data) { var x = new XMLHttpRequest(); x.open("POST", "Ajax/Product.ashx", true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) { if (x.responseText == "1") location.reload(); else document.getElementById("msg").innerHTML = "操作失败!"; } }; x.send(data); }
</script>
</body>
</html>
