<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_VideoList_Control" %>
<% string navi = "naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname); %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑视频" : "添加视频" %></title></head>
<body>
<h2><%= HttpUtility.HtmlEncode(naviname) %> - <%= com == "alter" ? "编辑视频" : "添加视频" %></h2>
<p><a href="Content_VideoList.aspx?<%= HttpUtility.HtmlAttributeEncode(navi) %>">返回列表</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="Content_VideoList_Control.aspx?com=<%= HttpUtility.UrlEncode(com) %>&amp;videoid=<%= videoid %>&amp;<%= HttpUtility.HtmlAttributeEncode(navi) %>" onsubmit="return checkForm()">
<p>标题：<input type="text" name="videoTitle_text" id="videoTitle_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_videoTitle) %>" />
颜色：<input type="text" name="videoTitleColor_hide" size="8" value="<%= HttpUtility.HtmlAttributeEncode(_videoTitleColor) %>" />
<label><input type="checkbox" name="videoTitleisbold_chk" value="0"<%= _videoTitleIsBlod ? " checked" : "" %> />加粗</label></p>
<p>属性：<label><input type="checkbox" name="videoAttribute1_chk" value="0"<%= _videoAttribute1 ? " checked" : "" %> />属性1</label>
<label><input type="checkbox" name="videoAttribute2_chk" value="0"<%= _videoAttribute2 ? " checked" : "" %> />属性2</label>
<label><input type="checkbox" name="videoAttribute3_chk" value="0"<%= _videoAttribute3 ? " checked" : "" %> />属性3</label>
<label><input type="checkbox" name="videoAutoplay_chk" value="0"<%= _videoAutoplay ? " checked" : "" %> />自动播放</label></p>
<p>视频文件：<span id="videoShow"><%= HttpUtility.HtmlEncode(_videoPath) %></span><input type="hidden" name="videoPath_hide" id="videoPath_hide" value="<%= HttpUtility.HtmlAttributeEncode(_videoPath) %>" />
<input type="file" id="videoFile" /> <input type="button" value="上传视频" onclick="uploadVideo()" /> <input type="button" value="删除视频" onclick="delVideo()" /></p>
<p>缩略图：<span id="picShow"><%= HttpUtility.HtmlEncode(_videoPic) %></span><input type="hidden" name="videoPic_hide" id="videoPic_hide" value="<%= HttpUtility.HtmlAttributeEncode(_videoPic) %>" />
<input type="file" id="picFile" /> <input type="button" value="上传缩略图" onclick="uploadPic()" /></p>
<p>内容：<br /><textarea name="videoContent_txt" rows="8" cols="80"><%= HttpUtility.HtmlEncode(_videoContent) %></textarea></p>
<p>关键词：<input type="text" name="videokey_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_videoKey) %>" /></p>
<p>描述：<input type="text" name="videoDescription_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_videoDescription) %>" /></p>
<p>跳转链接：<input type="text" name="videoJump_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_videoJump) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
var videoid = <%= videoid %>;
function $(id) { return document.getElementById(id); }
function say(t) { $("msg").innerHTML = t; }
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function upload(com, input, fields, cb) { if (!input.files.length) { say("请选择文件!"); return; } var f = new FormData(); f.append("com", com); for (var k in fields) f.append(k, fields[k]); f.append("Filedata", input.files[0]); var x = new XMLHttpRequest(); x.open("POST", "Ajax/SwfUpload.ashx", true); x.onreadystatechange = function () { if (x.readyState == 4) { if (x.responseText == "") say("上传失败!"); else cb(x.responseText); } }; x.send(f); }
function uploadVideo() { upload("uploadvideo", $("videoFile"), { pastfile: $("videoPath_hide").value }, function (r) { $("videoPath_hide").value = r; $("videoShow").innerHTML = r; say("视频已上传!"); }); }
function uploadPic() { upload("uploadvideopic", $("picFile"), { pastpic: $("videoPic_hide").value, vid: videoid }, function (r) { $("videoPic_hide").value = r; $("picShow").innerHTML = r; say("缩略图已上传!"); }); }
function delVideo() { ajax("Ajax/Video.ashx", "com=delvideofile&pastfile=" + encodeURIComponent($("videoPath_hide").value) + (videoid ? "&vid=" + videoid : ""), function (r) { if (r == "1") { $("videoPath_hide").value = ""; $("videoShow").innerHTML = ""; say("视频已删除!"); } }); }
function checkForm() { if ($("videoTitle_text").value == "") { say("请填写视频标题!"); return false; } return true; }
</script>
</body>
</html>
