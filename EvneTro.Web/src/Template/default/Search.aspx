<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<div class="content"><h1>搜索：<%= HttpUtility.HtmlEncode(searchkey == "0" ? "" : searchkey) %></h1>
<% if (_searchRelatedListDat.Rows.Count > 0) { %><p>相关搜索：<% foreach (System.Data.DataRow dr in _searchRelatedListDat.Rows) { %><a href="<%= getSearchUrl(HttpUtility.UrlEncode(dr["keyword"].ToString()), "0") %>"><%= HttpUtility.HtmlEncode(dr["keyword"]) %></a> <% } %></p><% } %>
<p>共找到 <%= _PageCount %> 条结果</p><ul>
<% foreach (System.Data.DataRow dr in _searchListDat.Rows) { %><li><a href="<%= dr["url"] %>"><%= dr["title"] %></a> <%= cutText(RemoveHtml(dr["content"].ToString()), 80, "..") %></li><% } %>
</ul><div class="pager"><%= getSearchPagesInfo %></div>
<form onsubmit="addFeedback(this); return false;"><h3>搜索结果是否满足您的需要？</h3><input type="hidden" name="com" value="addsearchfeedback" /><input type="hidden" name="key" value="<%= HttpUtility.HtmlAttributeEncode(searchkey) %>" /><input type="hidden" name="result" value="<%= _PageCount %>" />
<p><label><input type="radio" name="ismeet" value="1" checked="checked" />满足</label> <label><input type="radio" name="ismeet" value="0" />不满足</label></p>
<p><textarea name="intro" rows="3" cols="50"></textarea></p><p><input type="submit" value="提交反馈" /> <span id="feedbackMsg"></span></p></form>
<script>function addFeedback(f) { var a = []; for (var i = 0; i < f.elements.length; i++) { var e = f.elements[i]; if (e.name && (e.type != "radio" || e.checked)) a.push(e.name + "=" + encodeURIComponent(e.value)); } dataDispose(a.join("&"), function (r) { document.getElementById("feedbackMsg").innerHTML = r == "1" ? "感谢您的反馈" : r == "2" ? "本站已关闭搜索反馈" : "反馈提交失败"; }); }</script>
</div>
<!-- #include file="Foot.ascx" -->
