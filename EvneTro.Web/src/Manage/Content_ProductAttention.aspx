<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_ProductAttention" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>产品关注</title></head>
<body>
<h2>产品关注</h2>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>ID</th><th>产品</th><th>价格</th><th>点击</th><th>订单</th><th>评论</th><th>更新时间</th></tr>
<% foreach (System.Data.DataRow dr in _attentionListDat.Rows) { %>
<tr class="row"><td><%= dr["id"] %></td><td><%= HttpUtility.HtmlEncode(dr["title"]) %></td><td><%= dr["price"] %></td><td><%= dr["clicks"] %></td><td><%= dr["ordernumber"] %></td><td><%= dr["review"] %></td><td><%= getTime2(dr["updatetime"].ToString()) %></td></tr>
<% } %>
</table>
<div class="pager"><%= getPagesInfo %></div>
</body>
</html>
