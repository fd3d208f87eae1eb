<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Navi_Add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑栏目" : "添加栏目" %></title></head>
<body>
<h2><%= com == "alter" ? "编辑栏目" : "添加栏目" %></h2>
<p><a href="Navi_Mange.aspx">栏目管理</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="Navi_Add.aspx?com=<%= com %>&amp;naviid=<%= naviid %>" onsubmit="return checkForm()">
<input type="hidden" name="naviModule_hide" id="naviModule_hide" value="<%= _naviModule == "" ? "3" : _naviModule %>" />
<p>所属模块：<select id="moduleSelect" onchange="document.getElementById('naviModule_hide').value=this.value">
<% foreach (System.Data.DataRow dr in _moduleDat.Rows) { %><option value="<%= dr["id"] %>"<%= dr["id"].ToString() == (_naviModule == "" ? "3" : _naviModule) ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% } %>
</select></p>
<p>上级栏目：<select name="naviModule_select" id="naviModule_select" onchange="parentChange(this)">
<option value="0">顶级栏目</option>
<% foreach (System.Data.DataRow dr in _parentDat.Rows) { if (dr["id"].ToString() == naviid.ToString() && com == "alter") continue; %><option value="<%= dr["id"] %>" data-module="<%= dr["moduleid"] %>"<%= dr["id"].ToString() == _naviParent ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% } %>
</select></p>
<p>栏目名称：<input type="text" name="naviName_txt" id="naviName_txt" value="<%= HttpUtility.HtmlAttributeEncode(_naviName) %>" onblur="checkName()" onkeyup="<%= com == "alter" ? "" : "getPinyin()" %>" /></p>
<p>英文名称：<input type="text" name="naviEn_name_txt" value="<%= HttpUtility.HtmlAttributeEncode(_naviEn_name) %>" /></p>
<p>SEO名称：<input type="text" name="naviRewrite_txt" id="naviRewrite_txt" value="<%= HttpUtility.HtmlAttributeEncode(_naviRewrite) %>" /></p>
<p>跳转链接：<input type="text" name="naviJumpLink_txt" value="<%= HttpUtility.HtmlAttributeEncode(_naviJumpLink) %>" /></p>
<p>打开方式：<label><input type="radio" name="naviTarget_rad" value="0"<%= _naviTarget ? "" : " checked" %> />本窗口</label> <label><input type="radio" name="naviTarget_rad" value="1"<%= _naviTarget ? " checked" : "" %> />新窗口</label></p>
<p>是否隐藏：<label><input type="radio" name="naviIsHide_rad" value="0"<%= _naviIsHide ? "" : " checked" %> />显示</label> <label><input type="radio" name="naviIsHide_rad" value="1"<%= _naviIsHide ? " checked" : "" %> />隐藏</label></p>
<% System.Collections.Generic.List<string> templateFiles = EvneTro.CoreCalls.GetTemplate.getTemplateFile().ConvertAll(f => System.IO.Path.GetFileName(f)); templateFiles.Sort(); %>
<p>列表模板：<select name="naviTemplateList_select"><option value="-1">默认</option>
<% foreach (string t in templateFiles) { %><option value="<%= t.ToLower() %>"<%= t.ToLower() == _naviTemplateList ? " selected" : "" %>><%= t %></option><% } %>
</select></p>
<p>内容模板：<select name="naviTemplateInfo_select"><option value="-1">默认</option>
<% foreach (string t in templateFiles) { %><option value="<%= t.ToLower() %>"<%= t.ToLower() == _naviTemplateInfo ? " selected" : "" %>><%= t %></option><% } %>
</select></p>
<p>每页条数：<select name="naviPagesize_select"><option value="-1">默认</option>
<% foreach (int n in new int[] { 5, 10, 12, 15, 20, 30, 50 }) { %><option value="<%= n %>"<%= n.ToString() == _naviPagesize ? " selected" : "" %>><%= n %></option><% } %>
</select></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
var nameTaken = false, oldName = "<%= HttpUtility.JavaScriptStringEncode(_naviName) %>";
function parentChange(s) { var m = s.options[s.selectedIndex].getAttribute("data-module"); if (m) { document.getElementById("naviModule_hide").value = m; document.getElementById("moduleSelect").value = m; } }
function checkName() { var n = document.getElementById("naviName_txt").value; if (n == "" || n == oldName) { nameTaken = false; return; } ajax("Ajax/Navi.ashx", "com=isnaviexist&naviname=" + encodeURIComponent(n), function (r) { nameTaken = r == "1"; document.getElementById("msg").innerHTML = nameTaken ? "栏目名称已存在!" : ""; }); }
function getPinyin() { ajax("Ajax/Pinyin.ashx", "cntext=" + encodeURIComponent(document.getElementById("naviName_txt").value), function (r) { document.getElementById("naviRewrite_txt").value = r; }); }
function checkForm() { if (document.getElementById("naviName_txt").value == "") { document.getElementById("msg").innerHTML = "请填写栏目名称!"; return false; } if (nameTaken) { document.getElementById("msg").innerHTML = "栏目名称已存在!"; return false; } return true; }
</script>
</body>
</html>
