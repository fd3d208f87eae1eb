</div>
<div id="foot"><p><% foreach (System.Data.DataRow bt in _bottomLink.Rows) { %><a href="<%= bt["url"] %>"><%= bt["name"] %></a> <% } %></p>
<p><%= _siteCopyright %> <%= _siteIcp %></p><%= _siteCode %></div>
<%= _onlineTools %>
</body>
</html>
