<%@ Page Language="C#" Inherits="EvneTro.Install.SiteConfig" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>安装向导 - 网站设置</title></head>
<body>
<h1>网站设置</h1>
<form method="post" action="SiteConfig.aspx">
<p>网站名称：<input type="text" name="sitetitle_txt" value="" /></p>
<p>页面后缀：<select name="sitesuffix_select">
<option value="html">.html</option>
<option value="htm">.htm</option>
<option value="shtml">.shtml</option>
<option value="shtm">.shtm</option>
<option value="none">无后缀(目录形式)</option>
</select></p>
<p>管理员账号：<input type="text" name="username_txt" value="admin" /></p>
<p>管理员密码：<input type="password" name="password_txt" value="" /></p>
<p>联系人：<input type="text" name="realname_txt" value="" /></p>
<p>电话：<input type="text" name="phone_txt" value="" /></p>
<p>邮箱：<input type="text" name="email_txt" value="" /></p>
<p><input type="submit" value="下一步" /></p>
</form>
</body>
</html>
