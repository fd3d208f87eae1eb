<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= _siteT %></title>
<meta name="keywords" content="<%= _siteK %>" /><meta name="description" content="<%= _siteD %>" /></head>
<body>
<div id="top"><a href="<%= getUrl("default") %>"><img src="<%= _siteLogo %>" alt="<%= _siteN %>" /></a>
<% if (_isMemberLogin) { %>您好，<%= _memberName %> <a href="<%= getUrl("member") %>">会员中心</a> <a href="<%= getUrl("logout") %>">退出</a><% } else { %><a href="<%= getUrl("login") %>">登录</a> <a href="<%= getUrl("register") %>">注册</a><% } %></div>
<ul id="nav"><li><a href="<%= getUrl("default") %>">首页</a></li>
<% foreach (System.Data.DataRow nv in getParentNavi.Rows) { %><li><a href="<%= nv["url"] %>"><%= nv["name"] %></a></li><% } %>
<li><a href="<%= getUrl("notice") %>">网站公告</a></li></ul>
<form id="search" action="<%= getSearchUrl("0", "0") %>" onsubmit="location.href='<%= getSearchUrl("{key}", "{module}") %>'.replace('{key}', encodeURIComponent(this.key.value || '0')).replace('{module}', this.module.value); return false;">
<input type="text" name="key" list="keysupply" autocomplete="off" value="<%= HttpUtility.HtmlAttributeEncode(searchkey == "0" ? "" : searchkey) %>" onkeyup="keySupply(this.value)" />
<select name="module"><option value="0">全部</option><option value="2">图片</option><option value="3">文章</option><option value="4">产品</option><option value="5">下载</option><option value="6">视频</option><option value="7">招聘</option></select>
<input type="submit" value="搜索" /></form><datalist id="keysupply"></datalist>
<script>
function dataDispose(data, cb) { var x = new XMLHttpRequest(); x.open("POST", "/Ajax/DataDispose.ashx", true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function keySupply(k) { if (k == "") return; dataDispose("com=getkeywordsupply&key=" + encodeURIComponent(k), function (r) { var d = r ? JSON.parse(r) : [], h = ""; for (var i = 0; i < d.length; i++) h += "<option value=\"" + d[i].keyword.replace(/"/g, "&quot;") + "\">"; document.getElementById("keysupply").innerHTML = h; }); }
</script>
<div id="main">
