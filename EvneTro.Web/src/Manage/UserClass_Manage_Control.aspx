<%@ Page Language="C#" Inherits="EvneTro.ManageCode.UserClass_Manage_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑身份" : "添加身份" %></title>
<style>.subchk { margin-left: 2em } .itemchk { margin-left: 4em } .operchk { margin-left: 6em }</style></head>
<body>
<h2><%= com == "alter" ? "编辑身份" : "添加身份" %></h2>
<p><a href="UserClass_Manage.aspx">身份权限</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="UserClass_Manage_Control.aspx?com=<%= com %>&amp;classid=<%= classid %>" onsubmit="return checkForm()">
<input type="hidden" name="userClassRole_hide" id="userClassRole_hide" value="<%= HttpUtility.HtmlAttributeEncode(_userClassPower) %>" />
<p>名称：<input type="text" name="userClassName_txt" id="userClassName_txt" value="<%= HttpUtility.HtmlAttributeEncode(_userClassName) %>" /></p>
<div id="menus">
<%= loadXmlMenus_Chk() %>
</div>
<p><input type="submit" value="保存" /></p>
</form>
<script>
var boxes = document.getElementById("menus").getElementsByTagName("input");
function below(box) {
  var d = box.parentNode.parentNode, v = box.value, list = [];
  for (var i = 0; i < boxes.length; i++) { var p = boxes[i].parentNode.parentNode; if (p.getAttribute("rootid") == v && box.getAttribute("rel") == "rootChk" || p.getAttribute("titleid") == v || p.getAttribute("itemid") == v) list.push(boxes[i]); }
  return list;
}
for (var i = 0; i < boxes.length; i++) boxes[i].onclick = function () { var l = below(this); for (var j = 0; j < l.length; j++) l[j].checked = this.checked; };
var links = document.getElementById("menus").getElementsByTagName("a");
for (var i = 0; i < links.length; i++) links[i].onclick = function () { return false; };
function checkForm() {
  if (document.getElementById("userClassName_txt").value == "") { document.getElementById("msg").innerHTML = "请填写名称!"; return false; }
  var power = "";
  for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) power += boxes[i].value + ",";
  document.getElementById("userClassRole_hide").value = power;
  return true;
}
</script>
</body>
</html>
