<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Module_Job" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>招聘模型配置</title></head>
<body>
<h2>招聘模型配置</h2>
<p><a href="Module_Home.aspx">模型概览</a></p>
<form method="post" action="Module_Job.aspx">
<p><label><input type="checkbox" name="isengage_chk" value="1"<%= _isengage ? " checked" : "" %> />开启在线应聘</label>
 <label><input type="checkbox" name="isclick_chk" value="1"<%= _isclick ? " checked" : "" %> />统计点击</label></p>
<p>列表每页条数：<input type="text" name="listcount_txt" value="<%= HttpUtility.HtmlAttributeEncode(_listcount) %>" /></p>
<p>列表排序：<select name="listorder_select">
<% foreach (string[] o in new string[][] { new string[] { "addtime desc,id desc", "按添加时间(新在前)" }, new string[] { "addtime asc,id asc", "按添加时间(旧在前)" }, new string[] { "id desc", "按ID" } }) { %><option value="<%= o[0] %>"<%= o[0] == _listorder ? " selected" : "" %>><%= o[1] %></option><% } %>
</select></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
