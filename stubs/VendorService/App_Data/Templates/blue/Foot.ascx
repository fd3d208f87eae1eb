<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
</div>
<div id="foot"><% foreach (System.Data.DataRow bt in _bottomLink.Rows) { %><a href="<%= bt["url"] %>"><%= bt["name"] %></a> <% } %><br /><%= _siteCopyright %> <%= _siteIcp %></div>
</body>
</html>
