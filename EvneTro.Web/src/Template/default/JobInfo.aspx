<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<!-- #include file="Side.ascx" -->
<div class="content"><h1><%= _jobPostname %></h1>
<p>部门：<%= _jobDepartment %> 地点：<%= _jobPlace %> 人数：<%= _jobPostnumber %> 待遇：<%= _jobPay %> 有效期：<%= getTime3(_jobStarttime) %> 至 <%= getTime3(_jobLasttime) %> 已应聘：<%= _jobEngageNumber %> 浏览：<%= _jobClick %></p>
<h3>职位要求</h3><div><%= _jobPostask %></div><h3>职位说明</h3><div><%= _jobPostexplain %></div>
<p><a href="<%= getJobEngageUrl(naviid, _jobID) %>">我要应聘</a></p>
<p>上一个：<%= _jobPrev %></p><p>下一个：<%= _jobNext %></p>
</div>
<!-- #include file="Foot.ascx" -->
