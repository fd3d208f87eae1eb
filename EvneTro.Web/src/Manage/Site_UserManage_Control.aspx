<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Site_UserManage_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑管理员" : "添加管理员" %></title></head>
<body>
<h2><%= com == "alter" ? "编辑管理员" : "添加管理员" %></h2>
<p><a href="Site_UserManage.aspx">管理员</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="Site_UserManage_Control.aspx?com=<%= com %>&amp;userid=<%= userid %>" onsubmit="return checkForm()">
<input type="hidden" name="userName_hide" value="<%= HttpUtility.HtmlAttributeEncode(_userName) %>" />
<p>身份：<select name="userClass_select">
<% foreach (System.Data.DataRow dr in _userClassDat.Rows) { %><option value="<%= dr["id"] %>"<%= dr["id"].ToString() == _userClassId ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% } %>
</select></p>
<p>用户名：<input type="text" name="userName_txt" id="userName_txt" value="<%= HttpUtility.HtmlAttributeEncode(_userName) %>" /></p>
<p>密　码：<input type="password" name="userPassword_txt" id="userPassword_txt" value="<%= HttpUtility.HtmlAttributeEncode(_userPassword) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
function checkForm() { if (document.getElementById("userName_txt").value == "" || document.getElementById("userPassword_txt").value == "") { document.getElementById("msg").innerHTML = "请填写用户名和密码!"; return false; } return true; }
</script>
</body>
</html>
