<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<!-- #include file="Side.ascx" -->
<div class="content"><h1>应聘职位：<%= _jobPostname %></h1><p>部门：<%= _jobDepartment %> 地点：<%= _jobPlace %> 人数：<%= _jobPostnumber %></p>
<form method="post" enctype="multipart/form-data" action="<%= getJobEngageUrl(naviid, jobid) %>">
<p>姓名：<input type="text" name="realname_text" /></p>
<p>性别：<label><input type="radio" name="sex_radio" value="1" checked="checked" />男</label> <label><input type="radio" name="sex_radio" value="0" />女</label></p>
<p>年龄：<select name="age_select"><% for (int a = 16; a <= 60; a++) { %><option value="<%= a %>"><%= a %></option><% } %></select></p>
<p>照片：<input type="file" name="photo_file" /> (jpg、gif、png、bmp，2M以下)</p>
<p>所在地：<% string seatName = "seat"; %><!-- #include file="Seat.ascx" --></p>
<p>籍贯：<% seatName = "place"; %><!-- #include file="Seat.ascx" --></p>
<p>学历：<input type="text" name="education_text" /></p>
<p>专业：<input type="text" name="professional_text" /></p>
<p>工作经验：<textarea name="jobexperience_text" rows="4" cols="50"></textarea></p>
<p>电话：<input type="text" name="tel_text" /></p>
<p>邮箱：<input type="text" name="email_text" /></p>
<p>QQ/MSN：<input type="text" name="online_text" /></p>
<p>地址：<input type="text" name="address_text" /></p>
<p>自我介绍：<textarea name="explain_text" rows="4" cols="50"></textarea></p>
<p><input type="submit" value="提交简历" /></p>
</form></div>
<!-- #include file="Foot.ascx" -->
