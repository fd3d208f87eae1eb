<%@ Page Language="C#" Inherits="EvneTro.Install.End" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>安装向导 - 安装完成</title></head>
<body>
<h1>安装完成</h1>
<p>为了安全，请删除 Install 目录。</p>
<p><a href="/">访问网站首页</a> <a href="/<%= ManageName %>/Login.aspx">进入后台管理</a></p>
</body>
</html>
