<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Module_Pic" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>图册模型配置</title></head>
<body>
<h2>图册模型配置</h2>
<p><a href="Module_Home.aspx">模型概览</a></p>
<form method="post" action="Module_Pic.aspx">
<p>列表每页条数：<input type="text" name="listcount_txt" value="<%= HttpUtility.HtmlAttributeEncode(_listcount) %>" /></p>
<p>评论每页条数：<input type="text" name="reviewcount_txt" value="<%= HttpUtility.HtmlAttributeEncode(_reviewcount) %>" /></p>
<p><label><input type="checkbox" name="isreview_chk" value="1"<%= _isreview ? " checked" : "" %> />开启评论</label>
 <label><input type="checkbox" name="isclick_chk" value="1"<%= _isclick ? " checked" : "" %> />统计点击</label></p>
<p>列表排序：<select name="listorder_select">
<% foreach (string[] o in new string[][] { new string[] { "addtime desc,id desc", "按添加时间(新在前)" }, new string[] { "addtime asc,id asc", "按添加时间(旧在前)" }, new string[] { "updatetime desc,id desc", "按更新时间" }, new string[] { "clicks desc,id desc", "按点击数" }, new string[] { "id desc", "按ID" } }) { %><option value="<%= o[0] %>"<%= o[0] == _listorder ? " selected" : "" %>><%= o[1] %></option><% } %>
</select></p>
<p>属性优先：<select name="listattributeorder_select">
<% foreach (string[] o in new string[][] { new string[] { "", "不优先" }, new string[] { "attribute1 desc,", "属性一优先" }, new string[] { "attribute2 desc,", "属性二优先" }, new string[] { "attribute3 desc,", "属性三优先" } }) { %><option value="<%= o[0] %>"<%= o[0] == _listattributeorder ? " selected" : "" %>><%= o[1] %></option><% } %>
</select></p>
<p>扩展字段名称：</p>
<% for (int i = 1; i < 21; i++) { %><p>字段<%= i %>：<input type="text" name="item<%= i %>_text" value="<%= HttpUtility.HtmlAttributeEncode(getPicModuleValue(i)) %>" /></p>
<% } %>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
