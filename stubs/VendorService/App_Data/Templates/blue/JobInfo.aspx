<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<%-- Template store sample "blue" (stubs/VendorService stand-in data): a plain template the front site renders. --%>
<!-- #include file="Head.ascx" -->
<h2><%= _jobPostname %></h2><p><%= _jobPlace %> <%= _jobPostnumber %>人</p>
<div><%= _jobPostask %></div>
<div><%= _jobPostexplain %></div>
<p><a href="<%= getJobEngageUrl(naviid, _jobID) %>">应聘</a></p>
<!-- #include file="Foot.ascx" -->
