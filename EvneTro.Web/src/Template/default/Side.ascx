<div class="side"><h3><%= getNaviName(getParenID(naviid) == "0" ? naviid : getParenID(naviid)) %></h3><ul>
<% foreach (System.Data.DataRow sd in getParentIDNavi(getParenID(naviid) == "0" ? naviid : getParenID(naviid)).Rows) { %><li><a href="<%= sd["url"] %>"><%= sd["name"] %></a></li><% } %>
</ul><p>当前位置：<a href="<%= getUrl("default") %>">首页</a> &gt; <a href="<%= getNaviUrl(naviid) %>"><%= getNaviName(naviid) %></a></p></div>
