<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Module_Search" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>搜索模型配置</title></head>
<body>
<h2>搜索模型配置</h2>
<p><a href="Module_Home.aspx">模型概览</a></p>
<form method="post" action="Module_Search.aspx">
<p><label><input type="checkbox" name="issearch_chk" value="1"<%= _issearch ? " checked" : "" %> />开启搜索</label>
 <label><input type="checkbox" name="isvisit_chk" value="1"<%= _isvisit ? " checked" : "" %> />记录搜索</label>
 <label><input type="checkbox" name="iskeysupply_chk" value="1"<%= _iskeysupply ? " checked" : "" %> />关键词提示</label>
 <label><input type="checkbox" name="isrelated_chk" value="1"<%= _isrelated ? " checked" : "" %> />相关搜索</label>
 <label><input type="checkbox" name="istag_chk" value="1"<%= _istag ? " checked" : "" %> />Tag标签</label>
 <label><input type="checkbox" name="isfeedback_chk" value="1"<%= _isfeedback ? " checked" : "" %> />搜索反馈</label></p>
<p>列表每页条数：<input type="text" name="listcount_txt" value="<%= HttpUtility.HtmlAttributeEncode(_listcount) %>" /></p>
<p>列表排序：<select name="listorder_select">
<% foreach (string[] o in new string[][] { new string[] { "id desc", "按ID(新在前)" }, new string[] { "id asc", "按ID(旧在前)" } }) { %><option value="<%= o[0] %>"<%= o[0] == _listorder ? " selected" : "" %>><%= o[1] %></option><% } %>
</select></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
