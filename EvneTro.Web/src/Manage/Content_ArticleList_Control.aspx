<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_ArticleList_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑文章" : "添加文章" %></title></head>
<body>
<h2><%= com == "alter" ? "编辑文章" : "添加文章" %> - <%= HttpUtility.HtmlEncode(naviname) %></h2>
<p><a href="Content_ArticleList.aspx?naviid=<%= naviid %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>">文章列表</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="Content_ArticleList_Control.aspx?com=<%= com %>&amp;artid=<%= artid %>&amp;naviid=<%= naviid %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>" onsubmit="return checkForm()">
<p>标题：<input type="text" name="articleTitle_text" id="title" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_artTitle) %>" />
<select name="articleTitleColor_hide"><% foreach (string c in new string[] { "", "#ff0000", "#0000ff", "#008000" }) { %><option value="<%= c %>"<%= c == _artTitleColor ? " selected" : "" %>><%= c == "" ? "默认颜色" : c %></option><% } %></select>
<label><input type="checkbox" name="articleTitleisbold_chk" value="0"<%= _artTitleIsBlod ? " checked" : "" %> />加粗</label></p>
<p>属性：<label><input type="checkbox" name="articleAttribute1_chk" value="0"<%= _artAttribute1 ? " checked" : "" %> />推荐</label>
<label><input type="checkbox" name="articleAttribute2_chk" value="0"<%= _artAttribute2 ? " checked" : "" %> />推新</label>
<label><input type="checkbox" name="articleAttribute3_chk" value="0"<%= _artAttribute3 ? " checked" : "" %> />幻灯</label></p>
<p>作者：<input type="text" name="aricleAuthor_text" value="<%= HttpUtility.HtmlAttributeEncode(_artAuthor) %>" /> 来源：<input type="text" name="articleSource_text" value="<%= HttpUtility.HtmlAttributeEncode(_artSource) %>" /></p>
<p>内容：<br /><textarea name="articleContent_txt" rows="10" cols="80"><%= HttpUtility.HtmlEncode(_artContent) %></textarea></p>
<p>封面：<input type="hidden" name="articlePic_hide" id="cover" value="<%= HttpUtility.HtmlAttributeEncode(_artPic) %>" /><img id="coverimg" src="<%= _artPic == "" ? "" : "/Upload/Insets/" + _artPic %>" alt="" height="60" /></p>
<p>图片集：<input type="file" id="upfile" multiple accept="image/*" /> <input type="button" value="上传" onclick="upload()" />
<input type="hidden" name="articlePicSet_hide" id="picset" value="<% foreach (System.Data.DataRow dr in _articlePicDat.Rows) { %><%= dr["id"] %>,<% } %>" /></p>
<ul id="pics"><% foreach (System.Data.DataRow dr in _articlePicDat.Rows) { %><li id="pic<%= dr["id"] %>"><img src="/Upload/Insets/<%= dr["picpath"] %>" alt="" height="60" /> <%= HttpUtility.HtmlEncode(dr["name"]) %> <input type="button" value="设为封面" onclick="setCover('<%= dr["picpath"] %>')" /> <input type="button" value="删除" onclick="delPic(<%= dr["id"] %>, '<%= dr["picpath"] %>')" /></li><% } %></ul>
<p>关键词：<input type="text" name="articlekey_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_artKey) %>" /></p>
<p>描述：<input type="text" name="articleDescription_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_artDescription) %>" /></p>
<p>跳转链接：<input type="text" name="articleJump_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_artJump) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
var artid = "<%= artid %>";
function post(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); if (typeof data == "string") x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function addPic(file, id) { var li = document.createElement("li"); li.id = "pic" + id; li.innerHTML = '<img src="/Upload/Insets/' + file + '" alt="" height="60" /> ' + file + ' <input type="button" value="设为封面" onclick="setCover(\'' + file + '\')" /> <input type="button" value="删除" onclick="delPic(' + id + ', \'' + file + '\')" />'; document.getElementById("pics").appendChild(li); document.getElementById("picset").value += id + ","; }
function upload() { var fs = document.getElementById("upfile").files; for (var i = 0; i < fs.length; i++) { var d = new FormData(); d.append("com", "uploadarticlepic"); d.append("naviid", "<%= naviid %>"); d.append("naviname", "<%= HttpUtility.JavaScriptStringEncode(naviname) %>"); d.append("artid", artid); d.append("Filedata", fs[i]); post("Ajax/SwfUpload.ashx", d, function (r) { var p = r.split("|"); if (p.length == 2) addPic(p[0], p[1]); else document.getElementById("msg").innerHTML = "上传失败!"; }); } }
function setCover(file) { document.getElementById("cover").value = file; document.getElementById("coverimg").src = "/Upload/Insets/" + file; if (artid != "0") post("Ajax/Article.ashx", "com=updatepic&artid=" + artid + "&picfile=" + encodeURIComponent(file), function () { }); }
function delPic(id, file) { if (!confirm("确定删除?")) return; var cover = document.getElementById("cover"); post("Ajax/Article.ashx", "com=delpicset&picid=" + id + "&artid=" + artid + "&picfile=" + encodeURIComponent(file) + "&fengmian=" + (cover.value == file ? 1 : 0), function (r) { if (r != "1") return; var li = document.getElementById("pic" + id); li.parentNode.removeChild(li); document.getElementById("picset").value = document.getElementById("picset").value.replace(new RegExp("(^|,)" + id + ","), "$1"); if (cover.value == file) { cover.value = ""; document.getElementById("coverimg").src = ""; } }); }
function checkForm() { if (document.getElementById("title").value == "") { document.getElementById("msg").innerHTML = "请填写文章标题!"; return false; } return true; }
</script>
</body>
</html>
