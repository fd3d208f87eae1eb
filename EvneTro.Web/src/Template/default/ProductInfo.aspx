<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<!-- #include file="Side.ascx" -->
<div class="content"><h1><%= _proTitle %></h1><p>分类：<%= _proClassName %> 品牌：<%= _proBrandName %> 价格：<%= _proPrice %> 浏览：<%= _proClicks %></p>
<% if (_proPicpath != "") { %><p><img src="/Upload/Picture/<%= _proPicpath %>" alt="<%= _proTitle %>" /></p><% } %>
<% foreach (System.Data.DataRow dr in _productPicDat.Rows) { %><p><img src="/Upload/Picture/<%= dr["picpath"] %>" alt="<%= dr["name"] %>" /></p><% } %>
<div><%= tagShow(_proContent) %></div>
<% foreach (System.Data.DataRow dr in _productItemDat.Rows) { %><h3><%= dr["name"] %></h3><div><%= dr["content"] %></div><% } %>
<form onsubmit="addOrder(this); return false;"><input type="hidden" name="com" value="addproductorder" /><input type="hidden" name="productid" value="<%= _proID %>" /><input type="hidden" name="naviid" value="<%= naviid %>" />
<p>预订数量：<input type="text" name="number" value="1" size="4" /> <input type="submit" value="预订" /> <span id="orderMsg"></span></p></form>
<script>function addOrder(f) { dataDispose(formData(f), function (r) { document.getElementById("orderMsg").innerHTML = r == "1" ? "预订成功，可在会员中心查看订单" : r == "2" ? "本站已关闭商品预订" : r == "3" ? "请先登录会员后再预订" : "预订失败"; }); }</script>
<p>上一个：<%= _proPrev %></p><p>下一个：<%= _proNext %></p>
<% string reviewCom = "product", reviewID = _proID; %><!-- #include file="Review.ascx" -->
</div>
<!-- #include file="Foot.ascx" -->
