<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<div class="box"><h3><a href="<%= getUrl("notice") %>">网站公告</a></h3><ul>
<% foreach (System.Data.DataRow dr in _getNotice(5, "1=1", "addtime desc,id desc").Rows) { %><li><a href="<%= getNoticeUrl(dr["id"].ToString()) %>"><%= dr["title"] %></a></li><% } %>
</ul></div>
<div class="box"><h3>最新文章</h3><ul>
<% foreach (System.Data.DataRow dr in _getArticle(8, "1=1", "addtime desc,id desc").Rows) { %><li><a href="<%= dr["url"] %>" <%= dr["diytitle"] %>><%= dr["title"] %></a> <%= getTime3(dr["addtime"].ToString()) %></li><% } %>
</ul></div>
<div class="box"><h3>最新产品</h3><ul>
<% foreach (System.Data.DataRow dr in _getProduct(8, "1=1", "addtime desc,id desc").Rows) { %><li><a href="<%= dr["url"] %>" <%= dr["diytitle"] %>><%= dr["title"] %></a> <%= dr["price"] %></li><% } %>
</ul></div>
<div class="box"><h3>最新图片</h3><ul>
<% foreach (System.Data.DataRow dr in _getPic(8, "1=1", "addtime desc,id desc").Rows) { %><li><a href="<%= dr["url"] %>" <%= dr["diytitle"] %>><%= dr["title"] %></a></li><% } %>
</ul></div>
<div class="box"><h3>最新下载</h3><ul>
<% foreach (System.Data.DataRow dr in _getDownload(8, "1=1", "addtime desc,id desc").Rows) { %><li><a href="<%= dr["url"] %>" <%= dr["diytitle"] %>><%= dr["title"] %></a></li><% } %>
</ul></div>
<div class="box"><h3>最新视频</h3><ul>
<% foreach (System.Data.DataRow dr in _getVideo(8, "1=1", "addtime desc,id desc").Rows) { %><li><a href="<%= dr["url"] %>" <%= dr["diytitle"] %>><%= dr["title"] %></a></li><% } %>
</ul></div>
<div class="box"><h3>招聘职位</h3><ul>
<% foreach (System.Data.DataRow dr in _getJob(8, "1=1", "addtime desc,id desc").Rows) { %><li><a href="<%= dr["url"] %>"><%= dr["postname"] %></a> <%= dr["place"] %></li><% } %>
</ul></div>
<div class="box"><h3>热门搜索</h3><p>
<% int hot = 0; foreach (System.Data.DataRow dr in getSearchKey.Rows) { if (hot++ == 10) break; %><a href="<%= getSearchUrl(HttpUtility.UrlEncode(dr["keyword"].ToString()), "0") %>"><%= HttpUtility.HtmlEncode(dr["keyword"]) %></a> <% } %>
</p></div>
<!-- #include file="Foot.ascx" -->
