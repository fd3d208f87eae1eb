<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<% if (_isMemberLogin) { %><!-- #include file="MemberMenu.ascx" -->
<div class="content"><h1>我的评论</h1><ul>
<% foreach (System.Data.DataRow dr in memberReviewList.Rows) { %><li><a href="<%= getNaviUrl(dr["naviid"].ToString(), dr["toid"].ToString()) %>"><%= dr["title"] %></a>：<%= HttpUtility.HtmlEncode(dr["content"]) %> <%= dr["addtime"] %> <%= dr["isaudit"].ToString() == "True" ? "已审核" : "待审核" %></li><% } %>
</ul></div>
<% } %>
<!-- #include file="Foot.ascx" -->
