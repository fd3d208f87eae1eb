<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<h2>最新文章</h2><ul>
<% foreach (System.Data.DataRow dr in _getArticle(10, "1=1", "addtime desc,id desc").Rows) { %><li><a href="<%= dr["url"] %>"><%= dr["title"] %></a></li><% } %>
</ul>
<h2>网站公告</h2><ul>
<% foreach (System.Data.DataRow dr in _getNotice(5, "1=1", "addtime desc,id desc").Rows) { %><li><a href="<%= getNoticeUrl(dr["id"].ToString()) %>"><%= dr["title"] %></a></li><% } %>
</ul>
<!-- #include file="Foot.ascx" -->
