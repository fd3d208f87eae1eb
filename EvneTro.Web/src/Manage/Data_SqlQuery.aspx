<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Data_SqlQuery" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SQL查询</title></head>
<body>
<h2>SQL查询</h2>
<p><a href="Data_SqlExecute.aspx">SQL执行</a></p>
<form method="post" action="Data_SqlQuery.aspx">
<p><textarea name="sql_text" rows="6" cols="80"><%= HttpUtility.HtmlEncode(_sql) %></textarea></p>
<p><input type="submit" value="查询" /></p>
</form>
<% if (_sql != "") { %><p>共 <%= _sqlDat.Rows.Count %> 行</p><% } %>
<table border="1" cellspacing="0" cellpadding="4" id="result">
<tr><% foreach (System.Data.DataColumn dc in _sqlDat.Columns) { %><th><%= HttpUtility.HtmlEncode(dc.ColumnName) %></th><% } %></tr>
<% foreach (System.Data.DataRow dr in _sqlDat.Rows) { %><tr><% foreach (object v in dr.ItemArray) { %><td><%= HttpUtility.HtmlEncode(v.ToString()) %></td><% } %></tr><% } %>
</table>
</body>
</html>
