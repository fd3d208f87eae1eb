<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<!-- #include file="Side.ascx" -->
<div class="content"><h1><%= _videoTitle %></h1><p>发布时间：<%= _videoAddtime %> 浏览：<%= _videoClicks %></p>
<% if (_videoVideopath != "") { %><p><video src="<%= _videoVideopath.StartsWith("http") ? _videoVideopath : "/Upload/Video/" + _videoVideopath %>" controls<%= _videoAutoplay == "True" ? " autoplay" : "" %>></video></p><% } %>
<div><%= tagShow(_videoContent) %></div>
<p>上一个：<%= _videoPrev %></p><p>下一个：<%= _videoNext %></p>
<% string reviewCom = "video", reviewID = _videoID; %><!-- #include file="Review.ascx" -->
</div>
<!-- #include file="Foot.ascx" -->
