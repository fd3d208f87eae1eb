<%@ Page Language="C#" Inherits="EvneTro.Install.Power" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>安装向导 - 目录权限</title><style>.R{color:#c00}</style></head>
<body>
<h1>目录权限检测</h1>
<table border="1" cellpadding="4">
<tr><th>目录</th><th>说明</th><th>写入权限</th></tr>
<% foreach (string item in folderlist) { string[] folder = item.Split('|'); %>
<tr><td>/<%= folder[0].Trim() %></td><td><%= folder[1] %></td><td><%= IsWrite(folder[0]) ? "可写" : "<span class=\"R\">不可写</span>" %></td></tr>
<% } %>
</table>
<p><a href="Default.aspx">上一步</a> <a href="Database.aspx">下一步</a></p>
</body>
</html>
