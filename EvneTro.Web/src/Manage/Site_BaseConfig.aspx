<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Site_BaseConfig" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>站点配置</title></head>
<body>
<h2>站点配置</h2>
<p><a href="Site_FooterInfo.aspx">底部信息</a> | <a href="Site_Watermark.aspx">水印设置</a> | <a href="Company.aspx">公司信息</a>
 | <input type="button" value="更新站点缓存" onclick="updateCache()" /></p>
<form method="post" action="Site_BaseConfig.aspx">
<p>网站名称：<input type="text" name="siteName_txt" value="<%= HttpUtility.HtmlAttributeEncode(_siteName) %>" /></p>
<p>网站Logo：<% if (_siteLogo != "") { %><img src="/Upload/Ico/<%= HttpUtility.HtmlAttributeEncode(_siteLogo) %>" alt="Logo" height="40" /><% } %> <input type="file" id="logoFile" /> <input type="button" value="上传" onclick="uploadLogo()" /></p>
<p>网站公告：<textarea name="siteNotice_txt" rows="3" cols="60"><%= HttpUtility.HtmlEncode(_siteNotice) %></textarea></p>
<p>关键词：<input type="text" name="siteKeyWord_txt" size="60" value="<%= HttpUtility.HtmlAttributeEncode(_siteKeyWord) %>" /></p>
<p>描述：<textarea name="siteDescription_txt" rows="3" cols="60"><%= HttpUtility.HtmlEncode(_siteDescription) %></textarea></p>
<p>网站模板：<select name="sitetemplate_select">
<% foreach (string t in _siteTemplateDat) { %><option value="<%= HttpUtility.HtmlAttributeEncode(t) %>"<%= t == _siteTemplate ? " selected" : "" %>><%= HttpUtility.HtmlEncode(t) %></option><% } %>
</select></p>
<p>页面后缀：<select name="sitesuffix_select">
<% foreach (string[] o in new string[][] { new string[] { "html", ".html" }, new string[] { "htm", ".htm" }, new string[] { "shtml", ".shtml" }, new string[] { "shtm", ".shtm" }, new string[] { "none", "无后缀(目录形式)" } }) { %><option value="<%= o[0] %>"<%= o[0] == _siteSuffix ? " selected" : "" %>><%= o[1] %></option><% } %>
</select></p>
<p>访问统计：<select name="visitCount_select"><option value="1"<%= _visitCount == "True" ? " selected" : "" %>>开启</option><option value="0"<%= _visitCount == "True" ? "" : " selected" %>>关闭</option></select></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
function updateCache() { var x = new XMLHttpRequest(); x.open("POST", "Ajax/SiteConfig.ashx", true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) alert(x.responseText == "1" ? "已更新站点缓存!" : "操作失败!"); }; x.send("com=updatecache"); }
function uploadLogo() { var f = document.getElementById("logoFile").files[0]; if (!f) return; var d = new FormData(); d.append("com", "uploadsitelogo"); d.append("pastpic", "<%= HttpUtility.JavaScriptStringEncode(_siteLogo) %>"); d.append("Filedata", f); var x = new XMLHttpRequest(); x.open("POST", "Ajax/SwfUpload.ashx", true); x.onreadystatechange = function () { if (x.readyState == 4) location.reload(); }; x.send(d); }
</script>
</body>
</html>
