<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<% if (_isMemberLogin) { %><!-- #include file="MemberMenu.ascx" -->
<div class="content"><h1>我的应聘</h1><ul>
<% foreach (System.Data.DataRow dr in memberJobEngageList.Rows) { %><li><a href="<%= getNaviUrl(dr["naviid"].ToString(), dr["jobid"].ToString()) %>"><%= dr["postname"] %></a> <%= HttpUtility.HtmlEncode(dr["realname"]) %> <%= dr["addtime"] %></li><% } %>
</ul></div>
<% } %>
<!-- #include file="Foot.ascx" -->
