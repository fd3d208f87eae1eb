<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Data_SqlExecute" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SQL执行</title></head>
<body>
<h2>SQL执行</h2>
<p><a href="Data_SqlQuery.aspx">SQL查询</a></p>
<form method="post" action="Data_SqlExecute.aspx" onsubmit="return confirm('确定执行该语句?')">
<p><textarea name="sql_text" rows="6" cols="80"><%= HttpUtility.HtmlEncode(_sql) %></textarea></p>
<p><input type="submit" value="执行" /></p>
</form>
<% if (_sql != "") { %><p class="result">执行成功，影响 <%= _retValue %> 行</p><% } %>
</body>
</html>
