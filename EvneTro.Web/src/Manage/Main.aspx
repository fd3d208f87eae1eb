<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Main" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>后台管理</title>
<style>body{margin:0;font-size:13px}.top{padding:6px 10px;background:#eef}.menu{position:absolute;top:32px;left:0;bottom:0;width:190px;overflow:auto}.menu h4{margin:8px 0 2px 10px}.menu a{display:block;padding:1px 18px}iframe{position:absolute;top:32px;left:190px;right:0;bottom:0;border:0;width:calc(100% - 190px);height:calc(100% - 32px)}</style>
</head>
<body>
<div class="top">欢迎您，<b><%= HttpUtility.HtmlEncode(nowUserName) %></b>（<%= HttpUtility.HtmlEncode(nowUserClassName) %>）
<a href="Home.aspx" target="main">后台首页</a> <a href="/" target="_blank">网站首页</a> <a href="Logout.aspx">退出</a></div>
<div class="menu">
<% System.Xml.XmlDocument menus = new System.Xml.XmlDocument(); menus.Load(Server.MapPath("Config/Menus.xml"));
   foreach (System.Xml.XmlNode m in menus.SelectNodes("/Menus/menu")) { %><h4><%= m.Attributes["name"].Value %></h4>
<% foreach (System.Xml.XmlNode i in m.SelectNodes("item")) { %><a href="<%= i.Attributes["url"].Value %>" target="main"><%= i.Attributes["name"].Value %></a>
<% } } %></div>
<iframe name="main" src="Home.aspx"></iframe>
</body>
</html>
