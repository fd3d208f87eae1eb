<%@ Page Language="C#" Inherits="EvneTro.ManageCode.DownLoadClass_Manage_Control" %>
<% string navi = "naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname); bool alter = com == "alter"; %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= alter ? "编辑下载分类" : "添加下载分类" %></title></head>
<body>
<h2><%= HttpUtility.HtmlEncode(naviname) %> - <%= alter ? "编辑下载分类" : "添加下载分类" %></h2>
<p><a href="DownLoadClass_Manage.aspx?<%= HttpUtility.HtmlAttributeEncode(navi) %>">返回分类列表</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="DownLoadClass_Manage_Control.aspx?com=<%= HttpUtility.UrlEncode(com) %>&amp;classid=<%= classid %>&amp;<%= HttpUtility.HtmlAttributeEncode(navi) %>" onsubmit="return checkForm()">
<p>分类名称：<input type="text" name="downloadClassName_txt" id="downloadClassName_txt" value="<%= alter ? HttpUtility.HtmlAttributeEncode(_downloadClassName) : "" %>" /></p>
<% if (!alter) { %><p>上级分类：<select name="downloadClass_select"><option value="0">顶级分类</option>
<% foreach (System.Data.DataRow c in _downloadClassDat(naviid).Rows) { %><option value="<%= c["id"] %>"><%= HttpUtility.HtmlEncode(c["name"]) %></option><% } %>
</select></p>
<p>描述：<input type="text" name="downloadDescription_txt" size="50" /></p><% } %>
<p>关键词：<input type="text" name="downloadKeyWord_txt" size="50" value="<%= alter ? HttpUtility.HtmlAttributeEncode(_downloadClassKeyWord) : "" %>" /></p>
<p>简介：<br /><textarea name="downloadIntro_txt" rows="5" cols="60"><%= alter ? HttpUtility.HtmlEncode(_downloadClassIntro) : "" %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
function checkForm() { if (document.getElementById("downloadClassName_txt").value == "") { document.getElementById("msg").innerHTML = "请填写分类名称!"; return false; } return true; }
</script>
</body>
</html>
