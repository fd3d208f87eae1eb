<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_NoticeList_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑公告" : "添加公告" %></title></head>
<body>
<h2><%= com == "alter" ? "编辑公告" : "添加公告" %></h2>
<p><a href="Content_NoticeList.aspx">返回列表</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="Content_NoticeList_Control.aspx?com=<%= HttpUtility.UrlEncode(com) %>&amp;toid=<%= toid %>" onsubmit="return checkForm()">
<p>标题：<input type="text" name="noticeTitle_text" id="noticeTitle_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_noticeTitle) %>" />
颜色：<input type="text" name="noticeTitleColor_hide" size="8" value="<%= HttpUtility.HtmlAttributeEncode(_noticeTitleColor) %>" />
<label><input type="checkbox" name="noticeTitleisbold_chk" value="0"<%= _noticeTitleIsBlod ? " checked" : "" %> />加粗</label></p>
<p>内容：<br /><textarea name="noticeContent_txt" rows="8" cols="80"><%= HttpUtility.HtmlEncode(_noticeContent) %></textarea></p>
<p>关键词：<input type="text" name="noticekey_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_noticeKey) %>" /></p>
<p>描述：<input type="text" name="noticeDescription_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_noticeDescription) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
function checkForm() { if (document.getElementById("noticeTitle_text").value == "") { document.getElementById("msg").innerHTML = "请填写公告标题!"; return false; } return true; }
</script>
</body>
</html>
