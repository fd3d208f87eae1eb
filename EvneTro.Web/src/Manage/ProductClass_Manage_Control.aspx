<%@ Page Language="C#" Inherits="EvneTro.ManageCode.ProductClass_Manage_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑产品分类" : "添加产品分类" %></title></head>
<body>
<h2><%= com == "alter" ? "编辑产品分类" : "添加产品分类" %> - <%= HttpUtility.HtmlEncode(naviname) %></h2>
<p><a href="ProductClass_Manage.aspx?naviid=<%= HttpUtility.UrlEncode(naviid) %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>">产品分类</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="ProductClass_Manage_Control.aspx?com=<%= com %>&amp;classid=<%= classid %>&amp;naviid=<%= HttpUtility.UrlEncode(naviid) %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>" onsubmit="return checkForm()">
<% if (com != "alter") { %><p>上级分类：<select name="productClass_select"><option value="0">顶级分类</option><% foreach (System.Data.DataRow dr in _productClassDat(naviid).Rows) { %><option value="<%= dr["id"] %>"><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% } %></select></p><% } %>
<p>名称：<input type="text" name="productClassName_txt" id="name" value="<%= HttpUtility.HtmlAttributeEncode(_productClassName) %>" /></p>
<p>图标：<input type="hidden" name="classPicPath_hide" id="pic" value="<%= HttpUtility.HtmlAttributeEncode(_productClassPicPath) %>" /><img id="picimg" src="<%= _productClassPicPath == "" ? "" : "/Upload/Ico/" + _productClassPicPath %>" alt="" height="40" />
<input type="file" id="upfile" accept="image/*" /> <input type="button" value="上传" onclick="upload()" /></p>
<p>介绍：<br /><textarea name="productIntro_txt" rows="5" cols="60"><%= HttpUtility.HtmlEncode(_productClassIntro) %></textarea></p>
<p>关键词：<input type="text" name="productKeyWord_txt" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_productClassKeyWord) %>" /></p>
<p>描述：<input type="text" name="productDescription_txt" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_productClassDescription) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
function upload() { var f = document.getElementById("upfile").files[0]; if (!f) return; var d = new FormData(); d.append("com", "uploadproductclasspic"); d.append("id", "<%= classid %>"); d.append("pastpic", document.getElementById("pic").value); d.append("Filedata", f); var x = new XMLHttpRequest(); x.open("POST", "Ajax/SwfUpload.ashx", true); x.onreadystatechange = function () { if (x.readyState == 4) { if (x.responseText != "") { document.getElementById("pic").value = x.responseText; document.getElementById("picimg").src = "/Upload/Ico/" + x.responseText; } else document.getElementById("msg").innerHTML = "上传失败!"; } }; x.send(d); }
function checkForm() { if (document.getElementById("name").value == "") { document.getElementById("msg").innerHTML = "请填写分类名称!"; return false; } return true; }
</script>
</body>
</html>
