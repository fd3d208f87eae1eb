<%@ Page Language="C#" Inherits="EvneTro.ManageCode.ProductBrand_Manage_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑产品品牌" : "添加产品品牌" %></title></head>
<body>
<h2><%= com == "alter" ? "编辑产品品牌" : "添加产品品牌" %> - <%= HttpUtility.HtmlEncode(naviname) %></h2>
<p><a href="productBrand_Manage.aspx?naviid=<%= HttpUtility.UrlEncode(naviid) %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>">产品品牌</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="productBrand_Manage_Control.aspx?com=<%= com %>&amp;brandid=<%= brandid %>&amp;naviid=<%= HttpUtility.UrlEncode(naviid) %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>" onsubmit="return checkForm()">
<% if (com != "alter") { %><p>上级品牌：<select name="productBrand_select"><option value="0">顶级品牌</option><% foreach (System.Data.DataRow dr in _productBrandDat(naviid).Rows) { %><option value="<%= dr["id"] %>"><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% } %></select></p><% } %>
<p>名称：<input type="text" name="productBrandName_txt" id="name" value="<%= HttpUtility.HtmlAttributeEncode(_productBrandName) %>" /></p>
<p>图标：<input type="hidden" name="brandPicPath_hide" id="pic" value="<%= HttpUtility.HtmlAttributeEncode(_productBrandPicPath) %>" /><img id="picimg" src="<%= _productBrandPicPath == "" ? "" : "/Upload/Ico/" + _productBrandPicPath %>" alt="" height="40" />
<input type="file" id="upfile" accept="image/*" /> <input type="button" value="上传" onclick="upload()" /></p>
<p>介绍：<br /><textarea name="productIntro_txt" rows="5" cols="60"><%= HttpUtility.HtmlEncode(_productBrandIntro) %></textarea></p>
<p>关键词：<input type="text" name="productKeyWord_txt" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_productBrandKeyWord) %>" /></p>
<p>描述：<input type="text" name="productDescription_txt" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_productBrandDescription) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
function upload() { var f = document.getElementById("upfile").files[0]; if (!f) return; var d = new FormData(); d.append("com", "uploadproductbrandpic"); d.append("id", "<%= brandid %>"); d.append("pastpic", document.getElementById("pic").value); d.append("Filedata", f); var x = new XMLHttpRequest(); x.open("POST", "Ajax/SwfUpload.ashx", true); x.onreadystatechange = function () { if (x.readyState == 4) { if (x.responseText != "") { document.getElementById("pic").value = x.responseText; document.getElementById("picimg").src = "/Upload/Ico/" + x.responseText; } else document.getElementById("msg").innerHTML = "上传失败!"; } }; x.send(d); }
function checkForm() { if (document.getElementById("name").value == "") { document.getElementById("msg").innerHTML = "请填写品牌名称!"; return false; } return true; }
</script>
</body>
</html>
