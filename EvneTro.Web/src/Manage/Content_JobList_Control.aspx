<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_JobList_Control" %>
<% string navi = "naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname); %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑职位" : "添加职位" %></title></head>
<body>
<h2><%= HttpUtility.HtmlEncode(naviname) %> - <%= com == "alter" ? "编辑职位" : "添加职位" %></h2>
<p><a href="Content_JobList.aspx?<%= HttpUtility.HtmlAttributeEncode(navi) %>">返回列表</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="Content_JobList_Control.aspx?com=<%= HttpUtility.UrlEncode(com) %>&amp;jobid=<%= HttpUtility.UrlEncode(jobid) %>&amp;<%= HttpUtility.HtmlAttributeEncode(navi) %>" onsubmit="return checkForm()">
<p>职位名称：<input type="text" name="jobPostname_txt" id="jobPostname_txt" value="<%= HttpUtility.HtmlAttributeEncode(_jobPostname) %>" />
颜色：<input type="text" name="jobTitleColor_hide" size="8" value="<%= HttpUtility.HtmlAttributeEncode(_jobTitleColor) %>" />
<label><input type="checkbox" name="jobTitleisbold_chk" value="0"<%= _jobTitleIsBlod ? " checked" : "" %> />加粗</label></p>
<p>所属部门：<input type="text" name="jobDepartment_txt" value="<%= HttpUtility.HtmlAttributeEncode(_jobDepartment) %>" /></p>
<p>工作地点：<input type="text" name="jobPlace_txt" value="<%= HttpUtility.HtmlAttributeEncode(_jobPlace) %>" /></p>
<p>招聘人数：<input type="text" name="jobPostnumber_txt" value="<%= _jobPostnumber %>" /></p>
<p>薪资待遇：<input type="text" name="jobPay_txt" value="<%= HttpUtility.HtmlAttributeEncode(_jobPay) %>" /></p>
<p>开始日期：<input type="date" name="jobStarttime_txt" id="jobStarttime_txt" value="<%= HttpUtility.HtmlAttributeEncode(_jobStarttime) %>" />
截止日期：<input type="date" name="jobLasttime_txt" id="jobLasttime_txt" value="<%= HttpUtility.HtmlAttributeEncode(_jobLasttime) %>" /></p>
<p>职位要求：<br /><textarea name="jobPostask_txt" rows="5" cols="70"><%= HttpUtility.HtmlEncode(_jobPostask) %></textarea></p>
<p>职位说明：<br /><textarea name="jobPostexplain_txt" rows="5" cols="70"><%= HttpUtility.HtmlEncode(_jobPostexplain) %></textarea></p>
<p>跳转链接：<input type="text" name="jobJump_text" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_jobJump) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
function $(id) { return document.getElementById(id); }
function checkForm() { var t = $("jobPostname_txt").value == "" ? "请填写职位名称!" : ($("jobStarttime_txt").value == "" || $("jobLasttime_txt").value == "") ? "请填写开始和截止日期!" : ""; $("msg").innerHTML = t; return t == ""; }
</script>
</body>
</html>
