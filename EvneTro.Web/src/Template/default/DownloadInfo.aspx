<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<!-- #include file="Side.ascx" -->
<div class="content"><h1><%= _downloadTitle %></h1><p>分类：<%= _downClassName %> 文件：<%= _downloadFilename %> 大小：<%= FormatfileSize(_downloadFilesize) %> 下载次数：<%= _downloadClicksdown %><% if (_downloadMemberclassid != "0") { %> 仅限会员组：<%= _downMemberClassName %><% } %></p>
<% foreach (System.Data.DataRow dr in _downloadPicDat.Rows) { %><p><img src="/Upload/Picture/<%= dr["picpath"] %>" alt="<%= dr["name"] %>" /></p><% } %>
<div><%= tagShow(_downloadContent) %></div>
<p><a href="<%= getDownloadFileUrl(naviid, _downloadID) %>">下载文件</a></p>
<p>上一条：<%= _downPrev %></p><p>下一条：<%= _downNext %></p>
<% string reviewCom = "download", reviewID = _downloadID; %><!-- #include file="Review.ascx" -->
</div>
<!-- #include file="Foot.ascx" -->
