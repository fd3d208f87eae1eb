<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Show_Industry_Control" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= com == "alter" ? "编辑行业分类" : "添加行业分类" %></title></head>
<body>
<h2><%= com == "alter" ? "编辑行业分类" : "添加行业分类" %></h2>
<p><a href="Show_Industry.aspx">行业分类</a></p>
<form method="post" action="Show_Industry_Control.aspx?com=<%= com %>&amp;id=<%= id %>&amp;type=<%= type %>">
<p>上级行业：<select name="Industry_select"><option value="0">顶级行业</option>
<% if (!(com == "alter" && type == "0")) { foreach (System.Data.DataRow dr in _parentDat.Rows) { %><option value="<%= dr["id"] %>"<%= com == "alter" && dr["id"].ToString() == _industryParent ? " selected" : "" %>><%= HttpUtility.HtmlEncode(dr["name"]) %></option><% } } %>
</select></p>
<p>行业名称：<input type="text" name="industryName_txt" value="<%= com == "alter" ? HttpUtility.HtmlAttributeEncode(_industryName) : "" %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
