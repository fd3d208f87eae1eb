<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Msg" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= HttpUtility.HtmlEncode(getMsgTitle) %></title></head>
<body>
<div class="<%= getMsgIcoClass %>">
<h2 class="<%= getMsgTitleClass %>"><%= getMsgTitle %></h2>
<p class="content"><%= getMsgContent %></p>
<p><%= getMsgBtnList %><% if (getMsgBackUrl != "") { %><input type="button" value="返回" onclick="location.href='<%= HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(getMsgBackUrl)) %>'" /><% } %></p>
</div>
</body>
</html>
