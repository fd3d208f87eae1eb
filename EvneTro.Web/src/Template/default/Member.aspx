<%@ Page Language="C#" Inherits="EvneTro.Web._AspxCode" %>
<!-- #include file="Head.ascx" -->
<% if (_isMemberLogin) { %><!-- #include file="MemberMenu.ascx" -->
<div class="content"><h1>我的资料</h1>
<p>用户名：<%= _memberName %></p><p>会员组：<%= _memberClassName %></p><p>真实姓名：<%= _memberRealName %></p><p>性别：<%= _memberSex %></p><p>年龄：<%= _memberAge %></p>
<p>邮箱：<%= _memberEmail %></p><p>电话：<%= _memberPhone %></p><p>所在地：<%= _memberSeat %></p><p>积分：<%= _memberGold %></p>
<p>注册时间：<%= _memberAddtime %></p><p>上次登录：<%= _memberLastLoginTime %></p><p>登录次数：<%= _memberLoginNumber %></p></div>
<% } %>
<!-- #include file="Foot.ascx" -->
