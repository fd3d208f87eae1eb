<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Show_Slide_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑幻灯片" : "添加幻灯片" %></title></head>
<body>
<h2><%= com == "alter" ? "编辑幻灯片" : "添加幻灯片" %></h2>
<p><a href="Show_Slide.aspx">幻灯片管理</a></p>
<form method="post" action="Show_Slide_Control.aspx?com=<%= com %>&amp;sid=<%= sid %>">
<p>所属栏目：<select name="navibar_select"><option value="0">网站首页</option>
<% foreach (System.Data.DataRow dr in _navibarDat.Rows) { %><option value="<%= dr["id"] %>"<%= dr["id"].ToString() == _slideNaviid ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% } %>
</select></p>
<p>图片：<input type="hidden" name="slidePic_hide" id="slidePic_hide" value="<%= HttpUtility.HtmlAttributeEncode(_slidePic) %>" />
<img id="picImg" src="<%= _slidePic == "" ? "" : "/Upload/Slide/" + HttpUtility.HtmlAttributeEncode(_slidePic) %>" alt="" height="60" />
<input type="file" id="picFile" /> <input type="button" value="上传" onclick="upload()" /></p>
<p>标题：<input type="text" name="slideTitle_txt" value="<%= HttpUtility.HtmlAttributeEncode(_slideTitle) %>" /></p>
<p>标语：<input type="text" name="slideSlogan_txt" value="<%= HttpUtility.HtmlAttributeEncode(_slideSlogan) %>" /></p>
<p>链接地址：<input type="text" name="slideUrl_txt" size="60" value="<%= HttpUtility.HtmlAttributeEncode(_slideUrl) %>" /></p>
<p>简介：<textarea name="slideIntro_txt" rows="3" cols="60"><%= HttpUtility.HtmlEncode(_slideIntro) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
function upload() { var f = document.getElementById("picFile").files[0]; if (!f) return; var d = new FormData(); d.append("com", "uploadslide"); d.append("sid", "<%= sid %>"); d.append("pastpic", document.getElementById("slidePic_hide").value); d.append("Filedata", f);
  var x = new XMLHttpRequest(); x.open("POST", "Ajax/SwfUpload.ashx", true); x.onreadystatechange = function () { if (x.readyState == 4 && x.responseText != "") { document.getElementById("slidePic_hide").value = x.responseText; document.getElementById("picImg").src = "/Upload/Slide/" + x.responseText; } }; x.send(d); }
</script>
</body>
</html>
