<%@ Page Language="C#" Inherits="EvneTro.ManageCode.MemberClass_Manage_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑会员组" : "添加会员组" %></title></head>
<body>
<h2><%= com == "alter" ? "编辑会员组" : "添加会员组" %></h2>
<p><a href="MemberClass_Manage.aspx">会员组</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="MemberClass_Manage_Control.aspx?com=<%= com %>&amp;classid=<%= classid %>" onsubmit="return checkForm()">
<p>名称：<input type="text" name="memberClassName_txt" id="memberClassName_txt" value="<%= HttpUtility.HtmlAttributeEncode(_memberClassName) %>" onblur="checkName()" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
var nameTaken = false, oldName = "<%= HttpUtility.JavaScriptStringEncode(_memberClassName) %>";
function checkName() { var n = document.getElementById("memberClassName_txt").value; if (n == "" || n == oldName) { nameTaken = false; return; } ajax("Ajax/MemberDispose.ashx", "com=ismemberclassexist&memberclassname=" + encodeURIComponent(n), function (r) { nameTaken = r == "1"; document.getElementById("msg").innerHTML = nameTaken ? "会员组名称已存在!" : ""; }); }
function checkForm() { if (document.getElementById("memberClassName_txt").value == "") { document.getElementById("msg").innerHTML = "请填写名称!"; return false; } if (nameTaken) { document.getElementById("msg").innerHTML = "会员组名称已存在!"; return false; } return true; }
</script>
</body>
</html>
