<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Home" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>后台首页</title>
<style>table{border-collapse:collapse}td,th{border:1px solid #ccc;padding:2px 6px}.box{float:left;margin:0 12px 12px 0}</style>
</head>
<body>
<h2>后台首页 <span id="licence"></span></h2>
<p>欢迎您，<%= HttpUtility.HtmlEncode(nowUserName) %>（<%= HttpUtility.HtmlEncode(nowUserClassName) %>），第 <%= nowUserNumber %> 次登录，上次登录：<%= HttpUtility.HtmlEncode(nowUserLastlogintime) %> <%= HttpUtility.HtmlEncode(nowUserLastloginip) %> <%= HttpUtility.HtmlEncode(nowUserLastloginipCity) %></p>
<div class="box"><h3>系统信息</h3>
<table class="sysinfo">
<tr><th>软件版本</th><td><%= getSystemInfo("soft") %></td></tr>
<tr><th>数据库</th><td><%= getSystemInfo("database") %></td></tr>
<tr><th>Web 服务器</th><td><%= HttpUtility.HtmlEncode(getSystemInfo("iis")) %></td></tr>
<tr><th>.NET 版本</th><td><%= getSystemInfo("net") %></td></tr>
<tr><th>操作系统</th><td><%= getSystemInfo("os") %></td></tr>
<tr><th>占用内存</th><td><%= getSystemInfo("occpuyram") %></td></tr>
<tr><th>服务器 IP</th><td><%= HttpUtility.HtmlEncode(getSystemInfo("serveripDwy")) %></td></tr>
</table>
<p><a href="Home.aspx?reset=yes" onclick="return confirm('确定重启应用程序?')">重启应用程序</a></p></div>
<div class="box"><h3>备忘录</h3>
<p id="memo"></p>
<textarea id="setcontent" rows="4" cols="40"></textarea><br />
<input type="button" value="保存备忘" onclick="setMemo()" /> <a href="Site_Memorandum.aspx">全部备忘</a> <span id="memomsg"></span></div>
<div class="box"><h3>访问统计</h3>
<p><% foreach (string c in new string[] { "pv", "ip", "navi", "module", "page" }) { %><input type="button" value="<%= c %>" onclick="visit('<%= c %>')" /> <% } %></p>
<table id="visit"></table></div>
<div class="box"><h3>官方信息</h3>
<p><% for (int t = 1; t <= 6; t++) { %><input type="button" value="标签<%= t %>" onclick="homeTab(<%= t %>)" /> <% } %></p>
<ul id="hometab"></ul>
<h3>知识库</h3><ul id="knowledge"></ul></div>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.status == 200 ? x.responseText : ""); }; x.send(data); }
function esc(s) { var d = document.createElement("div"); d.textContent = s; return d.innerHTML.replace(/"/g, "&quot;"); }
function rows(text) { try { return JSON.parse(text) || []; } catch (e) { return []; } }
function table(id, list) { var h = ""; if (list.length) { h = "<tr>"; for (var k in list[0]) h += "<th>" + esc(k) + "</th>"; h += "</tr>"; } for (var i = 0; i < list.length; i++) { h += "<tr>"; for (var k in list[i]) h += "<td>" + esc(list[i][k]) + "</td>"; h += "</tr>"; } document.getElementById(id).innerHTML = h; }
function items(id, list) { var h = ""; for (var i = 0; i < list.length; i++) { var r = list[i], t = [], u = r.url || r.link || ""; for (var k in r) if (k != "url" && k != "link" && k != "id") t.push(r[k]); h += "<li>" + (u ? "<a href=\"" + esc(u) + "\" target=\"_blank\">" + esc(t.join(" ")) + "</a>" : esc(t.join(" "))) + "</li>"; } document.getElementById(id).innerHTML = h; }
function getMemo() { ajax("Ajax/Memorandum.ashx", "com=getlatelymemorandum", function (r) { document.getElementById("memo").textContent = r; }); }
function setMemo() { var c = document.getElementById("setcontent").value; if (c == "") return; ajax("Ajax/Memorandum.ashx", "com=setmemorandum&setcontent=" + encodeURIComponent(c), function (r) { document.getElementById("memomsg").innerHTML = r == "1" ? "已保存" : "保存失败"; if (r == "1") { document.getElementById("setcontent").value = ""; getMemo(); } }); }
function visit(c) { ajax("Ajax/Home.ashx", "com=" + c, function (r) { table("visit", rows(r)); }); }
function homeTab(t) { ajax("Ajax/Interact.ashx", "com=gethometab&typeid=" + t, function (r) { items("hometab", rows(r)); }); }
getMemo(); visit("pv"); homeTab(1);
ajax("Ajax/Interact.ashx", "com=getknowledge", function (r) { items("knowledge", rows(r)); });
ajax("Ajax/Interact.ashx", "com=isauthorized", function (r) { document.getElementById("licence").textContent = r; });
</script>
</body>
</html>
