<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Module_OnlineTools" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>在线通讯配置</title></head>
<body>
<h2>在线通讯配置</h2>
<p><a href="Module_Home.aspx">模型概览</a></p>
<form method="post" action="Module_OnlineTools.aspx">
<p><label><input type="checkbox" name="isuse_chk" value="1"<%= _isuse ? " checked" : "" %> />开启在线通讯</label></p>
<p>显示位置：<label><input type="radio" name="position_chk" value="0"<%= _position == 0 ? " checked" : "" %> />左侧</label> <label><input type="radio" name="position_chk" value="1"<%= _position == 1 ? " checked" : "" %> />右侧</label></p>
<p>距顶部距离(px)：<input type="text" name="distance_chk" value="<%= _distance %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
