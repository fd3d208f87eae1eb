<%@ Page Language="C#" Inherits="EvneTro.Install.InstallDB" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>安装向导 - 创建数据库</title><style>.R{color:#c00}</style></head>
<body>
<h1>创建数据库</h1>
<p><%= _dbMessage %></p>
<form id="db" action="#" onsubmit="return false;">
<input type="hidden" name="dbcon" value="<%= Server.HtmlEncode(Request.Form["dbcon_txt"]) %>" />
<input type="hidden" name="dbname" value="<%= Server.HtmlEncode(Request.Form["dbname_txt"]) %>" />
<input type="hidden" name="dbuser" value="<%= Server.HtmlEncode(Request.Form["dbuser_txt"]) %>" />
<input type="hidden" name="dbpw" value="<%= Server.HtmlEncode(Request.Form["dbpw_txt"]) %>" />
<input type="hidden" name="dbexist" value="<%= _exist %>" />
<p><a href="Database.aspx">上一步</a> <input type="button" id="start" value="开始安装" onclick="install();" /></p>
</form>
<p>进度：<span id="speed">0%</span></p>
<ul id="log"></ul>
<p id="next" style="display:none"><a href="SiteConfig.aspx">下一步</a></p>
<script>
function post(data, done) {
    var x = new XMLHttpRequest();
    x.open('POST', 'Ajax/DataBase.ashx', true);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.onreadystatechange = function () { if (x.readyState == 4) done(x.status == 200 ? x.responseText : ''); };
    x.send(data);
}
function log(t) { var li = document.createElement('li'); li.innerHTML = t; document.getElementById('log').appendChild(li); }
function install() {
    var f = document.getElementById('db'), names = ['dbcon', 'dbname', 'dbuser', 'dbpw', 'dbexist'], q = 'com=createdb';
    for (var i = 0; i < names.length; i++) q += '&' + names[i] + '=' + encodeURIComponent(f[names[i]].value);
    document.getElementById('start').disabled = true;
    post(q, function (t) {
        if (t != '1') { log('<span class="R">创建数据库失败</span>'); document.getElementById('start').disabled = false; return; }
        log('创建数据库成功');
        createTable(0);
    });
}
function createTable(index) {
    post('com=createtable&index=' + index, function (t) {
        var r;
        try { r = eval(t)[0]; } catch (e) { log('<span class="R">安装出错</span>'); return; }
        if (r.index == '-1') {
            document.getElementById('speed').innerHTML = '100%';
            log(r.name);
            document.getElementById('next').style.display = '';
            return;
        }
        document.getElementById('speed').innerHTML = r.speed + '%';
        log(r.name + (r.status == '1' ? ' 成功' : ' <span class="R">失败</span>'));
        createTable(parseInt(r.index, 10));
    });
}
</script>
</body>
</html>
