<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<h2><%= getNaviName(naviid) %></h2>
<% foreach (System.Data.DataRow dr in _messageListDat.Rows) { if (dr["ishide"].ToString() == "True") continue; %><p><b><%= HttpUtility.HtmlEncode(dr["nickname"]) %></b>：<%= HttpUtility.HtmlEncode(dr["content"]) %></p><% } %>
<p><%= getMessagePagesInfo %></p>
<form method="post" action="<%= getNaviUrl(naviid) %>">
<p>昵称 <input type="text" name="nickname_text" /> 联系方式 <input type="text" name="contact_text" /></p>
<p><textarea name="content_text" rows="4" cols="40"></textarea></p>
<p><input type="submit" value="留言" /></p>
</form>
<!-- #include file="Foot.ascx" -->
