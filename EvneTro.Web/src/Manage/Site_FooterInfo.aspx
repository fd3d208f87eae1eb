<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Site_FooterInfo" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>底部信息</title></head>
<body>
<h2>底部信息</h2>
<p><a href="Site_BaseConfig.aspx">站点配置</a></p>
<form method="post" action="Site_FooterInfo.aspx">
<p>备案号：<input type="text" name="siteIcp_txt" value="<%= HttpUtility.HtmlAttributeEncode(_siteIcp) %>" /></p>
<p>统计代码：<textarea name="siteStatisCode_txt" rows="4" cols="60"><%= HttpUtility.HtmlEncode(_siteStatisCode) %></textarea></p>
<p>版权信息：<textarea name="siteCopyRight_txt" rows="4" cols="60"><%= HttpUtility.HtmlEncode(_siteCopyRight) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
