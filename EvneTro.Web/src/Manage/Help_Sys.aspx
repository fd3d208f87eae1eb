<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Help_Sys" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>系统信息</title></head>
<body>
<h2>系统信息</h2>
<table border="1" cellspacing="0" cellpadding="4">
<tr><th>程序版本</th><td><%= HttpUtility.HtmlEncode(getSystemInfo("soft")) %></td></tr>
<tr><th>数据库版本</th><td><%= HttpUtility.HtmlEncode(getSystemInfo("database")) %></td></tr>
<tr><th>服务器系统</th><td><%= HttpUtility.HtmlEncode(getSystemInfo("os")) %></td></tr>
<tr><th>Web服务器</th><td><%= HttpUtility.HtmlEncode(getSystemInfo("iis")) %></td></tr>
<tr><th>.NET版本</th><td><%= HttpUtility.HtmlEncode(getSystemInfo("net")) %></td></tr>
<tr><th>服务器IP</th><td><%= HttpUtility.HtmlEncode(getSystemInfo("serveripDwy")) %></td></tr>
<tr><th>占用内存</th><td><%= HttpUtility.HtmlEncode(getSystemInfo("occpuyram")) %></td></tr>
</table>
</body>
</html>
