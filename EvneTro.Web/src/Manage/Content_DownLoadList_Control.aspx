<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_DownloadList_Control" %>
<% string navi = "naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname); var items = EvneTro.CoreCalls.ModuleConfig.getDownLoadModule; %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑下载" : "添加下载" %></title></head>
<body>
<h2><%= HttpUtility.HtmlEncode(naviname) %> - <%= com == "alter" ? "编辑下载" : "添加下载" %></h2>
<p><a href="Content_DownLoadList.aspx?<%= HttpUtility.HtmlAttributeEncode(navi) %>">返回列表</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="Content_DownLoadList_Control.aspx?com=<%= HttpUtility.UrlEncode(com) %>&amp;downid=<%= downid %>&amp;<%= HttpUtility.HtmlAttributeEncode(navi) %>" onsubmit="return checkForm()">
<p>标题：<input type="text" name="downTitle_text" id="downTitle_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_downTitle) %>" />
颜色：<input type="text" name="downTitleColor_hide" size="8" value="<%= HttpUtility.HtmlAttributeEncode(_downTitleColor) %>" />
<label><input type="checkbox" name="downTitleisbold_chk" value="0"<%= _downTitleIsBlod ? " checked" : "" %> />加粗</label></p>
<p>分类：<select name="downClass_select"><option value="0">未分类</option>
<% foreach (System.Data.DataRow c in _downloadClassDat(naviid).Rows) { %><option value="<%= c["id"] %>"<%= c["id"].ToString() == _downClassID ? " selected" : "" %>><%= HttpUtility.HtmlEncode(c["name"]) %></option>
<% foreach (System.Data.DataRow s in _downloadClassSonDat(naviid, c["id"].ToString()).Rows) { %><option value="<%= s["id"] %>"<%= s["id"].ToString() == _downClassID ? " selected" : "" %>>└ <%= HttpUtility.HtmlEncode(s["name"]) %></option><% } } %>
</select>
下载权限：<select name="memberClass_select"><option value="0">所有人</option>
<% foreach (System.Data.DataRow m in _memberClassDat.Rows) { %><option value="<%= m["id"] %>"<%= m["id"].ToString() == _downMemberClassID ? " selected" : "" %>><%= HttpUtility.HtmlEncode(m["name"]) %></option><% } %>
</select></p>
<p>属性：<label><input type="checkbox" name="downAttribute1_chk" value="0"<%= _downAttribute1 ? " checked" : "" %> />属性1</label>
<label><input type="checkbox" name="downAttribute2_chk" value="0"<%= _downAttribute2 ? " checked" : "" %> />属性2</label>
<label><input type="checkbox" name="downAttribute3_chk" value="0"<%= _downAttribute3 ? " checked" : "" %> />属性3</label></p>
<p>文件：<span id="fileShow"><%= HttpUtility.HtmlEncode(_downFileName) %></span>
<input type="hidden" name="downFileName_hide" id="downFileName_hide" value="<%= HttpUtility.HtmlAttributeEncode(_downFileName) %>" />
<input type="hidden" name="downFilePath_hide" id="downFilePath_hide" value="<%= HttpUtility.HtmlAttributeEncode(_downFilePath) %>" />
<input type="hidden" name="downFileSize_hide" id="downFileSize_hide" value="<%= HttpUtility.HtmlAttributeEncode(_downFileSize) %>" />
<input type="hidden" name="downFileSuffix_hide" id="downFileSuffix_hide" value="<%= HttpUtility.HtmlAttributeEncode(_downFileSuffix) %>" />
<input type="file" id="downFile" /> <input type="button" value="上传文件" onclick="uploadFile()" /> <input type="button" value="删除文件" onclick="delFile()" /></p>
<p>图片：<input type="hidden" name="downloadPic_hide" id="downloadPic_hide" value="<%= HttpUtility.HtmlAttributeEncode(_downPic) %>" />
<input type="file" id="downPic" /> <input type="button" value="上传图片" onclick="uploadPic()" /></p>
<ul id="picList"><% foreach (System.Data.DataRow p in _downloadPicDat.Rows) { %><li id="pic<%= p["id"] %>"><%= HttpUtility.HtmlEncode(p["picpath"]) %><%= p["picpath"].ToString() == _downPic ? " (封面)" : "" %>
<a href="javascript:void(0)" onclick="setCover('<%= HttpUtility.JavaScriptStringEncode(p["picpath"].ToString()) %>')">设为封面</a>
<a href="javascript:void(0)" onclick="delPic(<%= p["id"] %>, '<%= HttpUtility.JavaScriptStringEncode(p["picpath"].ToString()) %>')">删除</a></li><% } %></ul>
<p>内容：<br /><textarea name="downContent_txt" rows="8" cols="80"><%= HttpUtility.HtmlEncode(_downContent) %></textarea></p>
<% for (int i = 1; i <= 20; i++) { if (items["item" + i] == "未命名" || items["item" + i] == "") continue; %><p><%= HttpUtility.HtmlEncode(items["item" + i]) %>：<input type="text" name="downValue<%= i %>" value="<%= HttpUtility.HtmlAttributeEncode((string)GetType().GetField("_downValue" + i).GetValue(this)) %>" /></p>
<% } %>
<p>关键词：<input type="text" name="downkey_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_downKey) %>" /></p>
<p>描述：<input type="text" name="downDescription_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_downDescription) %>" /></p>
<p>跳转链接：<input type="text" name="downJump_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_downJump) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
var downid = <%= downid %>, naviid = "<%= HttpUtility.JavaScriptStringEncode(naviid) %>", naviname = "<%= HttpUtility.JavaScriptStringEncode(naviname) %>";
function $(id) { return document.getElementById(id); }
function say(t) { $("msg").innerHTML = t; }
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function upload(com, input, fields, cb) { if (!input.files.length) { say("请选择文件!"); return; } var f = new FormData(); f.append("com", com); for (var k in fields) f.append(k, fields[k]); f.append("Filedata", input.files[0]); var x = new XMLHttpRequest(); x.open("POST", "Ajax/SwfUpload.ashx", true); x.onreadystatechange = function () { if (x.readyState == 4) { if (x.responseText == "") say("上传失败!"); else cb(x.responseText); } }; x.send(f); }
function uploadFile() { upload("uploaddownload", $("downFile"), { pastfile: $("downFilePath_hide").value, naviname: naviname }, function (r) { var d = eval(r)[0]; $("downFileName_hide").value = d.filename; $("downFilePath_hide").value = d.filepath; $("downFileSize_hide").value = d.filesize; $("downFileSuffix_hide").value = d.filesuffix; $("fileShow").innerHTML = d.filename; say("文件已上传!"); }); }
function delFile() { ajax("Ajax/DownLoad.ashx", "com=delfile&picfile=" + encodeURIComponent($("downFilePath_hide").value) + (downid ? "&downid=" + downid : ""), function (r) { if (r == "1") { $("downFileName_hide").value = $("downFilePath_hide").value = $("downFileSize_hide").value = $("downFileSuffix_hide").value = ""; $("fileShow").innerHTML = ""; say("文件已删除!"); } }); }
function uploadPic() { upload("uploaddownloadpic", $("downPic"), { downid: downid, naviid: naviid, naviname: naviname }, function (r) { var p = r.split("|"); var li = document.createElement("li"); li.id = "pic" + p[1]; li.innerHTML = p[0] + ' <a href="javascript:void(0)" onclick="setCover(\'' + p[0] + '\')">设为封面</a> <a href="javascript:void(0)" onclick="delPic(' + p[1] + ', \'' + p[0] + '\')">删除</a>'; $("picList").appendChild(li); if ($("downloadPic_hide").value == "") setCover(p[0]); }); }
function setCover(pic) { $("downloadPic_hide").value = pic; if (downid) ajax("Ajax/DownLoad.ashx", "com=updatepic&downid=" + downid + "&picfile=" + encodeURIComponent(pic), function (r) { say(r == "1" ? "封面已更新!" : "封面更新失败!"); }); else say("封面已选定!"); }
function delPic(id, pic) { ajax("Ajax/DownLoad.ashx", "com=delpicset&downid=" + downid + "&picid=" + id + "&picfile=" + encodeURIComponent(pic) + "&fengmian=" + ($("downloadPic_hide").value == pic ? "1" : "0"), function (r) { if (r == "1") { var li = $("pic" + id); li.parentNode.removeChild(li); if ($("downloadPic_hide").value == pic) $("downloadPic_hide").value = ""; } }); }
function checkForm() { if ($("downTitle_text").value == "") { say("请填写下载标题!"); return false; } return true; }
</script>
</body>
</html>
