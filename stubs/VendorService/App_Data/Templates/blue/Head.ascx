<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= _siteT %></title><link rel="stylesheet" href="/Template/<%= _siteTemplate %>/css/style.css" /></head>
<body>
<div id="head"><a href="<%= getUrl("default") %>"><img src="<%= _siteLogo %>" alt="<%= _siteN %>" /></a>
<a href="<%= getUrl("default") %>">首页</a><% foreach (System.Data.DataRow nv in getParentNavi.Rows) { %> <a href="<%= nv["url"] %>"><%= nv["name"] %></a><% } %> <a href="<%= getUrl("notice") %>">网站公告</a>
| <% if (_isMemberLogin) { %><a href="<%= getUrl("member") %>"><%= _memberName %></a> <a href="<%= getUrl("logout") %>">退出</a><% } else { %><a href="<%= getUrl("login") %>">登录</a> <a href="<%= getUrl("register") %>">注册</a><% } %></div>
<div id="body">
