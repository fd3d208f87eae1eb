<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Company" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>公司信息</title></head>
<body>
<h2>公司信息</h2>
<p><a href="Site_BaseConfig.aspx">站点配置</a></p>
<% System.Func<string, string, System.Xml.XmlNodeList> xmlData = (file, path) => { System.Xml.XmlDocument d = new System.Xml.XmlDocument(); d.XmlResolver = null; d.Load(Server.MapPath("~/XmlData/" + file)); return d.DocumentElement.SelectNodes(path); };
   System.Func<string[], int, string> part = (a, i) => a.Length > i ? a[i] : "0"; %>
<form method="post" action="Company.aspx">
<p>公司名称：<input type="text" name="comName_txt" value="<%= HttpUtility.HtmlAttributeEncode(_comName) %>" /></p>
<p>电话：<input type="text" name="comTel_txt" value="<%= HttpUtility.HtmlAttributeEncode(_comTel) %>" /></p>
<p>传真：<input type="text" name="comFox_txt" value="<%= HttpUtility.HtmlAttributeEncode(_comFox) %>" /></p>
<p>邮箱：<input type="text" name="comEmail_txt" value="<%= HttpUtility.HtmlAttributeEncode(_comEmail) %>" /></p>
<p>所在地区：<select name="comProvices_select" id="comProvices_select" onchange="cascade('comCity_select', this.value); cascade('comDistricts_select', document.getElementById('comCity_select').value)"><option value="0">请选择省份</option>
<% foreach (System.Xml.XmlNode n in xmlData("Provinces.xml", "p")) { %><option value="<%= n.Attributes["ID"].Value %>"<%= n.Attributes["ID"].Value == part(_comSeat, 0) ? " selected" : "" %>><%= HttpUtility.HtmlEncode(n.Attributes["ProvinceName"].Value) %></option><% } %>
</select>
<select name="comCity_select" id="comCity_select" onchange="cascade('comDistricts_select', this.value)"><option value="0">请选择城市</option>
<% foreach (System.Xml.XmlNode n in xmlData("Cities.xml", "c")) { %><option value="<%= n.Attributes["ID"].Value %>" data-p="<%= n.Attributes["PID"].Value %>"<%= n.Attributes["ID"].Value == part(_comSeat, 1) ? " selected" : "" %>><%= HttpUtility.HtmlEncode(n.Attributes["CityName"].Value) %></option><% } %>
</select>
<select name="comDistricts_select" id="comDistricts_select"><option value="0">请选择区县</option>
<% foreach (System.Xml.XmlNode n in xmlData("Districts.xml", "d")) { %><option value="<%= n.Attributes["ID"].Value %>" data-p="<%= n.Attributes["CID"].Value %>"<%= n.Attributes["ID"].Value == part(_comSeat, 2) ? " selected" : "" %>><%= HttpUtility.HtmlEncode(n.Attributes["DistrictName"].Value) %></option><% } %>
</select></p>
<p>详细地址：<input type="text" name="comAddress_txt" size="60" value="<%= HttpUtility.HtmlAttributeEncode(_comAddress) %>" /></p>
<p>所属行业：<select name="comIndustry_select" id="comIndustry_select" onchange="cascade('comIndustrySub_select', this.value)"><option value="0">请选择行业</option>
<% foreach (System.Xml.XmlNode n in xmlData("Industry.xml", "i")) { %><option value="<%= n.Attributes["id"].Value %>"<%= n.Attributes["id"].Value == part(_comIndustry, 0) ? " selected" : "" %>><%= HttpUtility.HtmlEncode(n.Attributes["industryname"].Value) %></option><% } %>
</select>
<select name="comIndustrySub_select" id="comIndustrySub_select"><option value="0">请选择子行业</option>
<% foreach (System.Xml.XmlNode n in xmlData("IndustrySub.xml", "s")) { %><option value="<%= n.Attributes["id"].Value %>" data-p="<%= n.Attributes["parent"].Value %>"<%= n.Attributes["id"].Value == part(_comIndustry, 1) ? " selected" : "" %>><%= HttpUtility.HtmlEncode(n.Attributes["industrysubname"].Value) %></option><% } %>
</select></p>
<p>公司简介：<textarea name="comInfo_txt" rows="8" cols="70"><%= HttpUtility.HtmlEncode(_comInfo) %></textarea></p>
<p>交易条款：<textarea name="comDeal_txt" rows="8" cols="70"><%= HttpUtility.HtmlEncode(_comDeal) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
<script>
var all = {};
function cascade(id, parent) { var s = document.getElementById(id); if (!all[id]) all[id] = Array.prototype.slice.call(s.options, 1); var keep = s.value; while (s.options.length > 1) s.remove(1); all[id].forEach(function (o) { if (o.getAttribute("data-p") == parent) s.appendChild(o); }); s.value = keep; if (s.selectedIndex < 0) s.selectedIndex = 0; }
cascade("comCity_select", document.getElementById("comProvices_select").value); cascade("comDistricts_select", document.getElementById("comCity_select").value); cascade("comIndustrySub_select", document.getElementById("comIndustry_select").value);
</script>
</body>
</html>
