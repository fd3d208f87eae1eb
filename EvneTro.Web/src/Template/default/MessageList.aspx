<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<!-- #include file="Side.ascx" -->
<div class="content"><h1><%= getNaviName(naviid) %></h1>
<% foreach (System.Data.DataRow dr in _messageListDat.Rows) { if (dr["ishide"].ToString() == "True") continue; %><div class="message"><p><b><%= HttpUtility.HtmlEncode(dr["nickname"]) %></b> <%= dr["addtime"] %></p><p><%= HttpUtility.HtmlEncode(dr["content"]) %></p>
<% foreach (System.Data.DataRow rp in _getMessageReply(0, "messageid=" + dr["id"], "addtime asc,id asc").Rows) { %><p class="reply">管理员回复：<%= rp["content"] %></p><% } %></div><% } %>
<div class="pager"><%= getMessagePagesInfo %></div>
<form method="post" action="<%= getNaviUrl(naviid) %>"><h3>发表留言</h3>
<p>昵称：<input type="text" name="nickname_text" value="<%= _isMemberLogin ? _memberName : "" %>" /></p>
<p>联系方式：<input type="text" name="contact_text" /></p>
<p>内容：<textarea name="content_text" rows="5" cols="50"></textarea></p>
<p><input type="submit" value="提交留言" /></p></form></div>
<!-- #include file="Foot.ascx" -->
