<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_PicList_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑图册" : "添加图册" %></title></head>
<body>
<h2><%= com == "alter" ? "编辑图册" : "添加图册" %> - <%= HttpUtility.HtmlEncode(naviname) %></h2>
<p><a href="Content_PicList.aspx?naviid=<%= HttpUtility.UrlEncode(naviid) %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>">图册列表</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="Content_PicList_Control.aspx?com=<%= com %>&amp;picid=<%= HttpUtility.UrlEncode(picid) %>&amp;naviid=<%= HttpUtility.UrlEncode(naviid) %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>" onsubmit="return checkForm()">
<p>标题：<input type="text" name="picTitle_text" id="title" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_picTitle) %>" />
<select name="picTitleColor_hide"><% foreach (string c in new string[] { "", "#ff0000", "#0000ff", "#008000" }) { %><option value="<%= c %>"<%= c == _picTitleColor ? " selected" : "" %>><%= c == "" ? "默认颜色" : c %></option><% } %></select>
<label><input type="checkbox" name="picTitleisbold_chk" value="0"<%= _picTitleIsBlod ? " checked" : "" %> />加粗</label></p>
<p>属性：<label><input type="checkbox" name="picAttribute1_chk" value="0"<%= _picAttribute1 ? " checked" : "" %> />推荐</label>
<label><input type="checkbox" name="picAttribute2_chk" value="0"<%= _picAttribute2 ? " checked" : "" %> />推新</label>
<label><input type="checkbox" name="picAttribute3_chk" value="0"<%= _picAttribute3 ? " checked" : "" %> />幻灯</label></p>
<p>内容：<br /><textarea name="picContent_txt" rows="8" cols="80"><%= HttpUtility.HtmlEncode(_picContent) %></textarea></p>
<p>封面：<input type="hidden" name="picPic_hide" id="cover" value="<%= HttpUtility.HtmlAttributeEncode(_picPic) %>" /><img id="coverimg" src="<%= _picPic == "" ? "" : "/Upload/Insets/" + _picPic %>" alt="" height="60" /></p>
<p>图片集：<input type="file" id="upfile" multiple accept="image/*" /> <input type="button" value="上传" onclick="upload()" />
<input type="hidden" name="picPicSet_hide" id="picset" value="<% foreach (System.Data.DataRow dr in _picPicDat.Rows) { %><%= dr["id"] %>,<% } %>" /></p>
<ul id="pics"><% foreach (System.Data.DataRow dr in _picPicDat.Rows) { %><li id="pic<%= dr["id"] %>"><img src="/Upload/Insets/<%= dr["picpath"] %>" alt="" height="60" /> <%= HttpUtility.HtmlEncode(dr["name"]) %> <input type="button" value="设为封面" onclick="setCover('<%= dr["picpath"] %>')" /> <input type="button" value="删除" onclick="delPic(<%= dr["id"] %>, '<%= dr["picpath"] %>')" /></li><% } %></ul>
<% foreach (var item in EvneTro.CoreCalls.ModuleConfig.getPicModuleItem) { string n = item.Key.Substring(4); %><p><%= HttpUtility.HtmlEncode(item.Value) %>：<input type="text" name="picValue<%= n %>" size="50" value="<%= HttpUtility.HtmlAttributeEncode((string)GetType().GetField("_picValue" + n).GetValue(this)) %>" /></p>
<% } %>
<p>关键词：<input type="text" name="pickey_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_picKey) %>" /></p>
<p>描述：<input type="text" name="picDescription_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_picDescription) %>" /></p>
<p>跳转链接：<input type="text" name="picJump_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_picJump) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
var picid = "<%= HttpUtility.JavaScriptStringEncode(picid) %>";
function post(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); if (typeof data == "string") x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function addPic(file, id) { var li = document.createElement("li"); li.id = "pic" + id; li.innerHTML = '<img src="/Upload/Insets/' + file + '" alt="" height="60" /> ' + file + ' <input type="button" value="设为封面" onclick="setCover(\'' + file + '\')" /> <input type="button" value="删除" onclick="delPic(' + id + ', \'' + file + '\')" />'; document.getElementById("pics").appendChild(li); document.getElementById("picset").value += id + ","; }
function upload() { var fs = document.getElementById("upfile").files; for (var i = 0; i < fs.length; i++) { var d = new FormData(); d.append("com", "uploadpic"); d.append("naviid", "<%= HttpUtility.JavaScriptStringEncode(naviid) %>"); d.append("naviname", "<%= HttpUtility.JavaScriptStringEncode(naviname) %>"); d.append("picid", picid); d.append("Filedata", fs[i]); post("Ajax/SwfUpload.ashx", d, function (r) { var p = r.split("|"); if (p.length == 2) addPic(p[0], p[1]); else document.getElementById("msg").innerHTML = "上传失败!"; }); } }
function setCover(file) { document.getElementById("cover").value = file; document.getElementById("coverimg").src = "/Upload/Insets/" + file; if (picid != "0") post("Ajax/Pic.ashx", "com=updatepic&picid=" + picid + "&picfile=" + encodeURIComponent(file), function () { }); }
function delPic(id, file) { if (!confirm("确定删除?")) return; var cover = document.getElementById("cover"); post("Ajax/Pic.ashx", "com=delpicset&picsetid=" + id + "&picid=" + picid + "&picfile=" + encodeURIComponent(file) + "&fengmian=" + (cover.value == file ? 1 : 0), function (r) { if (r != "1") return; var li = document.getElementById("pic" + id); li.parentNode.removeChild(li); document.getElementById("picset").value = document.getElementById("picset").value.replace(new RegExp("(^|,)" + id + ","), "$1"); if (cover.value == file) { cover.value = ""; document.getElementById("coverimg").src = ""; } }); }
function checkForm() { if (document.getElementById("title").value == "") { document.getElementById("msg").innerHTML = "请填写图册标题!"; return false; } return true; }
</script>
</body>
</html>
