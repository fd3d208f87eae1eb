<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<% if (_isMemberLogin) { %><!-- #include file="MemberMenu.ascx" -->
<div class="content"><h1>我的订单</h1><table><tr><th>订单号</th><th>商品</th><th>单价</th><th>数量</th><th>时间</th></tr>
<% foreach (System.Data.DataRow dr in memberOrderList.Rows) { %><tr><td><%= dr["barcode"] %></td><td><a href="<%= getNaviUrl(dr["naviid"].ToString(), dr["productid"].ToString()) %>"><%= dr["title"] %></a></td><td><%= dr["price"] %></td><td><%= dr["number"] %></td><td><%= dr["addtime"] %></td></tr><% } %>
</table></div>
<% } %>
<!-- #include file="Foot.ascx" -->
