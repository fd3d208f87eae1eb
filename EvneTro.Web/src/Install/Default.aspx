<%@ Page Language="C#" Inherits="EvneTro.Install.Default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>安装向导</title></head>
<body>
<h1>安装向导</h1>
<p>欢迎使用本系统。安装分为：目录权限检测、数据库设置、创建数据库、网站设置、完成。</p>
<p><a href="Power.aspx">开始安装</a></p>
</body>
</html>
