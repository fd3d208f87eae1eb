<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Module_Home" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>模型概览</title></head>
<body>
<h2>模型概览</h2>
<table border="1">
<tr><th>模型</th><th>使用该模型的栏目</th><th>配置</th></tr>
<tr><td>单页</td><td><%= HttpUtility.HtmlEncode(_page.TrimEnd(',')) %></td><td><a href="Module_Page.aspx">配置</a></td></tr>
<tr><td>图册</td><td><%= HttpUtility.HtmlEncode(_pic.TrimEnd(',')) %></td><td><a href="Module_Pic.aspx">配置</a></td></tr>
<tr><td>文章</td><td><%= HttpUtility.HtmlEncode(_article.TrimEnd(',')) %></td><td><a href="Module_Article.aspx">配置</a></td></tr>
<tr><td>产品</td><td><%= HttpUtility.HtmlEncode(_product.TrimEnd(',')) %></td><td><a href="Module_Product.aspx">配置</a></td></tr>
<tr><td>下载</td><td><%= HttpUtility.HtmlEncode(_download.TrimEnd(',')) %></td><td><a href="Module_DownLoad.aspx">配置</a></td></tr>
<tr><td>视频</td><td><%= HttpUtility.HtmlEncode(_video.TrimEnd(',')) %></td><td><a href="Module_Video.aspx">配置</a></td></tr>
<tr><td>招聘</td><td><%= HttpUtility.HtmlEncode(_job.TrimEnd(',')) %></td><td><a href="Module_Job.aspx">配置</a></td></tr>
<tr><td>留言</td><td><%= HttpUtility.HtmlEncode(_message.TrimEnd(',')) %></td><td><a href="Module_Message.aspx">配置</a></td></tr>
</table>
<p><a href="Module_Member.aspx">会员模型</a> | <a href="Module_Search.aspx">搜索模型</a> | <a href="Module_OnlineTools.aspx">在线通讯</a></p>
</body>
</html>
