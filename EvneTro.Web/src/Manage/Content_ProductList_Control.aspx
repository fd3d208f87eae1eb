<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_ProductList_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑产品" : "添加产品" %></title></head>
<body>
<h2><%= com == "alter" ? "编辑产品" : "添加产品" %> - <%= HttpUtility.HtmlEncode(naviname) %></h2>
<p><a href="Content_ProductList.aspx?naviid=<%= HttpUtility.UrlEncode(naviid) %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>">产品列表</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="Content_ProductList_Control.aspx?com=<%= com %>&amp;proid=<%= HttpUtility.UrlEncode(proid) %>&amp;naviid=<%= HttpUtility.UrlEncode(naviid) %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>" onsubmit="return checkForm()">
<p>标题：<input type="text" name="productTitle_text" id="title" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_proTitle) %>" />
<select name="productTitleColor_hide"><% foreach (string c in new string[] { "", "#ff0000", "#0000ff", "#008000" }) { %><option value="<%= c %>"<%= c == _proTitleColor ? " selected" : "" %>><%= c == "" ? "默认颜色" : c %></option><% } %></select>
<label><input type="checkbox" name="productTitleisbold_chk" value="0"<%= _proTitleIsBlod ? " checked" : "" %> />加粗</label></p>
<p>分类：<select name="productClass_select"><option value="0">请选择</option><% foreach (System.Data.DataRow dr in _productClassDat(naviid).Rows) { %><option value="<%= dr["id"] %>"<%= dr["id"].ToString() == _proClassID ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% foreach (System.Data.DataRow sr in _productClassSonDat(naviid, dr["id"].ToString()).Rows) { %><option value="<%= sr["id"] %>"<%= sr["id"].ToString() == _proClassID ? " selected" : "" %>>├ <%= HttpUtility.HtmlEncode(sr["name"]) %></option><% } } %></select>
品牌：<select name="productBrand_select"><option value="0">请选择</option><% foreach (System.Data.DataRow dr in _productBrandDat(naviid).Rows) { %><option value="<%= dr["id"] %>"<%= dr["id"].ToString() == _proBrandID ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% foreach (System.Data.DataRow sr in _productBrandSonDat(naviid, dr["id"].ToString()).Rows) { %><option value="<%= sr["id"] %>"<%= sr["id"].ToString() == _proBrandID ? " selected" : "" %>>├ <%= HttpUtility.HtmlEncode(sr["name"]) %></option><% } } %></select>
价格：<input type="text" name="proPrice_text" id="price" size="10" value="<%= HttpUtility.HtmlAttributeEncode(_proPrice) %>" /></p>
<p>属性：<label><input type="checkbox" name="productAttribute1_chk" value="0"<%= _proAttribute1 ? " checked" : "" %> />推荐</label>
<label><input type="checkbox" name="productAttribute2_chk" value="0"<%= _proAttribute2 ? " checked" : "" %> />推新</label>
<label><input type="checkbox" name="productAttribute3_chk" value="0"<%= _proAttribute3 ? " checked" : "" %> />幻灯</label></p>
<p>内容：<br /><textarea name="productContent_txt" rows="8" cols="80"><%= HttpUtility.HtmlEncode(_proContent) %></textarea></p>
<p>封面：<input type="hidden" name="productPic_hide" id="cover" value="<%= HttpUtility.HtmlAttributeEncode(_proPic) %>" /><img id="coverimg" src="<%= _proPic == "" ? "" : "/Upload/Insets/" + _proPic %>" alt="" height="60" /></p>
<p>图片集：<input type="file" id="upfile" multiple accept="image/*" /> <input type="button" value="上传" onclick="upload()" />
<input type="hidden" name="productPicSet_hide" id="picset" value="<% foreach (System.Data.DataRow dr in _productPicDat.Rows) { %><%= dr["id"] %>,<% } %>" /></p>
<ul id="pics"><% foreach (System.Data.DataRow dr in _productPicDat.Rows) { %><li id="pic<%= dr["id"] %>"><img src="/Upload/Insets/<%= dr["picpath"] %>" alt="" height="60" /> <%= HttpUtility.HtmlEncode(dr["name"]) %> <input type="button" value="设为封面" onclick="setCover('<%= dr["picpath"] %>')" /> <input type="button" value="删除" onclick="delPic(<%= dr["id"] %>, '<%= dr["picpath"] %>')" /></li><% } %></ul>
<% foreach (var item in EvneTro.CoreCalls.ModuleConfig.getProductModule) { string n = item.Key.Substring(4); %><p><%= HttpUtility.HtmlEncode(item.Value) %>：<input type="text" name="proValue<%= n %>" size="50" value="<%= HttpUtility.HtmlAttributeEncode((string)GetType().GetField("_proValue" + n).GetValue(this)) %>" /></p>
<% } %>
<p>关键词：<input type="text" name="productkey_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_proKey) %>" /></p>
<p>描述：<input type="text" name="productDescription_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_proDescription) %>" /></p>
<p>SEO名称：<input type="text" name="productJump_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_proRewrite) %>" /></p>
<p>跳转链接：<input type="text" name="proJump_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_proJump) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
var proid = "<%= HttpUtility.JavaScriptStringEncode(proid) %>";
function post(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); if (typeof data == "string") x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function addPic(file, id) { var li = document.createElement("li"); li.id = "pic" + id; li.innerHTML = '<img src="/Upload/Insets/' + file + '" alt="" height="60" /> ' + file + ' <input type="button" value="设为封面" onclick="setCover(\'' + file + '\')" /> <input type="button" value="删除" onclick="delPic(' + id + ', \'' + file + '\')" />'; document.getElementById("pics").appendChild(li); document.getElementById("picset").value += id + ","; }
function upload() { var fs = document.getElementById("upfile").files; for (var i = 0; i < fs.length; i++) { var d = new FormData(); d.append("com", "uploadproductpic"); d.append("naviid", "<%= HttpUtility.JavaScriptStringEncode(naviid) %>"); d.append("naviname", "<%= HttpUtility.JavaScriptStringEncode(naviname) %>"); d.append("proid", proid); d.append("Filedata", fs[i]); post("Ajax/SwfUpload.ashx", d, function (r) { var p = r.split("|"); if (p.length == 2) addPic(p[0], p[1]); else document.getElementById("msg").innerHTML = "上传失败!"; }); } }
function setCover(file) { document.getElementById("cover").value = file; document.getElementById("coverimg").src = "/Upload/Insets/" + file; if (proid != "0") post("Ajax/Product.ashx", "com=updatepic&proid=" + proid + "&picfile=" + encodeURIComponent(file), function () { }); }
function delPic(id, file) { if (!confirm("确定删除?")) return; var cover = document.getElementById("cover"); post("Ajax/Product.ashx", "com=delpicset&picid=" + id + "&proid=" + proid + "&picfile=" + encodeURIComponent(file) + "&fengmian=" + (cover.value == file ? 1 : 0), function (r) { if (r != "1") return; var li = document.getElementById("pic" + id); li.parentNode.removeChild(li); document.getElementById("picset").value = document.getElementById("picset").value.replace(new RegExp("(^|,)" + id + ","), "$1"); if (cover.value == file) { cover.value = ""; document.getElementById("coverimg").src = ""; } }); }
function checkForm() { var m = document.getElementById("title").value == "" ? "请填写产品标题!" : !/^\d+(\.\d+)?$/.test(document.getElementById("price").value) ? "请正确填写产品价格!" : ""; document.getElementById("msg").innerHTML = m; return m == ""; }
</script>
</body>
</html>
