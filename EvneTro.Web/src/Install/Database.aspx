<%@ Page Language="C#" Inherits="EvneTro.Install.Database" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>安装向导 - 数据库设置</title></head>
<body>
<h1>数据库设置</h1>
<form id="dbform" method="post" action="InstallDB.aspx" onsubmit="return check();">
<p>数据库服务器：<input type="text" name="dbcon_txt" value="127.0.0.1" /></p>
<p>数据库名称：<input type="text" name="dbname_txt" value="" /></p>
<p>登录账号：<input type="text" name="dbuser_txt" value="sa" /></p>
<p>登录密码：<input type="password" name="dbpw_txt" value="" /></p>
<p>后台目录：<input type="text" name="directory_txt" value="Manage" /></p>
<p id="msg"></p>
<p><a href="Power.aspx">上一步</a> <input type="submit" value="下一步" /></p>
</form>
<script>
var form = document.getElementById('dbform'), checked = false;
function post(data, done) {
    var x = new XMLHttpRequest();
    x.open('POST', 'Ajax/DataBase.ashx', true);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.onreadystatechange = function () { if (x.readyState == 4) done(x.status == 200 ? x.responseText : ''); };
    x.send(data);
}
function fields() {
    var names = ['dbcon_txt', 'dbname_txt', 'dbuser_txt', 'dbpw_txt'], q = '';
    for (var i = 0; i < names.length; i++) q += '&' + names[i] + '=' + encodeURIComponent(form[names[i]].value);
    return q;
}
function say(t) { document.getElementById('msg').innerHTML = t; }
function check() {
    if (checked) return true;
    if (form.dbname_txt.value == '') { say('请填写数据库名称'); return false; }
    say('正在检测数据库连接...');
    post('com=getdbcon' + fields(), function (t) {
        if (t != '1') { say('数据库连接失败，请检查服务器、账号与密码'); return; }
        post('com=getdbname' + fields(), function (t) {
            if (t == '2' || t == '') { say('数据库连接失败，请检查服务器、账号与密码'); return; }
            checked = true;
            form.submit();
        });
    });
    return false;
}
</script>
</body>
</html>
