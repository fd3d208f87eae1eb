<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<h2>应聘：<%= _jobPostname %></h2>
<form method="post" enctype="multipart/form-data" action="<%= getJobEngageUrl(naviid, jobid) %>">
<p>姓名 <input type="text" name="realname_text" /> 性别 <select name="sex_radio"><option value="1">男</option><option value="0">女</option></select> 年龄 <input type="text" name="age_select" size="3" /></p>
<p>电话 <input type="text" name="tel_text" /> 邮箱 <input type="text" name="email_text" /></p>
<p>照片 <input type="file" name="photo_file" /></p>
<p>简历 <textarea name="explain_text" rows="4" cols="40"></textarea></p>
<p><input type="submit" value="提交" /></p>
</form>
<!-- #include file="Foot.ascx" -->
