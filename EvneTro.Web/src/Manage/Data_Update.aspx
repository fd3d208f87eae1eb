<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Data_Update" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>系统升级</title></head>
<body>
<h2>系统升级</h2>
<p>当前版本：<%= EvneTro.CoreCalls.RenroraProduct.getProductEdition() %></p>
</body>
</html>
