<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_PageList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= HttpUtility.HtmlEncode(naviname) %> - 单页内容</title></head>
<body>
<h2><%= HttpUtility.HtmlEncode(naviname) %> - 单页内容</h2>
<p><a href="Content_Tree.aspx">栏目内容</a></p>
<p class="msg" id="msg" style="color:#c00"></p>
<form method="post" action="Content_PageList.aspx?naviid=<%= naviid %>&amp;naviname=<%= HttpUtility.UrlEncode(naviname) %>">
<input type="hidden" name="pageId_hide" value="<%= HttpUtility.HtmlAttributeEncode(_pageID) %>" />
<p>标题：<input type="text" name="pageName_txt" size="50" value="<%= HttpUtility.HtmlAttributeEncode(_pageName == "" ? naviname : _pageName) %>" /></p>
<p>图片：<span id="picShow"><%= HttpUtility.HtmlEncode(_pageImg) %></span><input type="hidden" name="pagePic_hide" id="pagePic_hide" value="<%= HttpUtility.HtmlAttributeEncode(_pageImg) %>" />
<input type="file" id="picFile" /> <input type="button" value="上传图片" onclick="uploadPic()" /></p>
<p>内容：<br /><textarea name="pageContent_txt" rows="10" cols="80"><%= HttpUtility.HtmlEncode(_pageContent) %></textarea></p>
<h3>扩展项</h3>
<table border="1" cellspacing="0" cellpadding="4" id="items">
<tr><th>名称</th><th>内容</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in _pageItemDat.Rows) { %>
<tr id="item<%= dr["id"] %>"><td><input type="text" name="pageItemName_txt_<%= dr["id"] %>" value="<%= HttpUtility.HtmlAttributeEncode(dr["name"].ToString()) %>" /></td>
<td><textarea name="pageItemContent_txt_<%= dr["id"] %>" rows="2" cols="50"><%= HttpUtility.HtmlEncode(dr["content"]) %></textarea></td>
<td><a href="javascript:void(0)" onclick="move('upward', <%= dr["id"] %>, <%= dr["orderid"] %>)">上移</a> <a href="javascript:void(0)" onclick="move('downward', <%= dr["id"] %>, <%= dr["orderid"] %>)">下移</a> <a href="javascript:void(0)" onclick="del(<%= dr["id"] %>)">删除</a></td></tr>
<% } %>
<tr><td><input type="text" name="pageItemName_txt" /></td><td><textarea name="pageItemContent_txt" rows="2" cols="50"></textarea></td><td><a href="javascript:void(0)" onclick="addRow(this)">再加一项</a></td></tr>
</table>
<p><input type="submit" value="保存" /></p>
</form>
<script>
var pageid = "<%= HttpUtility.JavaScriptStringEncode(_pageID) %>", naviid = <%= naviid %>, naviname = "<%= HttpUtility.JavaScriptStringEncode(naviname) %>";
function $(id) { return document.getElementById(id); }
function say(t) { $("msg").innerHTML = t; }
function ajax(url, data, cb) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded"); x.onreadystatechange = function () { if (x.readyState == 4) cb(x.responseText); }; x.send(data); }
function uploadPic() { var input = $("picFile"); if (!input.files.length) { say("请选择图片!"); return; } var f = new FormData(); f.append("com", "uploadpagepic"); f.append("naviid", naviid); f.append("naviname", naviname); f.append("pastpic", $("pagePic_hide").value); f.append("Filedata", input.files[0]); var x = new XMLHttpRequest(); x.open("POST", "Ajax/SwfUpload.ashx", true); x.onreadystatechange = function () { if (x.readyState == 4) { if (x.responseText == "") say("上传失败!"); else { $("pagePic_hide").value = $("picShow").innerHTML = x.responseText; say("图片已上传!"); } } }; x.send(f); }
function addRow(a) { var tr = a.parentNode.parentNode, copy = tr.cloneNode(true); copy.getElementsByTagName("input")[0].value = ""; copy.getElementsByTagName("textarea")[0].value = ""; tr.parentNode.insertBefore(copy, tr.nextSibling); }
function move(way, id, orderid) { ajax("Ajax/PageInfo.ashx", "com=" + way + "&objectid=" + id + "&orderid=" + orderid + "&pageid=" + pageid, function (r) { if (r == "1") location.reload(); else if (r == "2") say(way == "upward" ? "已经是第一项了!" : "已经是最后一项了!"); else say("移动失败!"); }); }
function del(id) { if (!confirm("确定删除这一扩展项吗?")) return; ajax("Ajax/PageInfo.ashx", "com=delpageitem&pageitemid=" + id + "&pagename=" + encodeURIComponent(naviname), function (r) { if (r == "1") { var tr = $("item" + id); tr.parentNode.removeChild(tr); say("删除成功!"); } else say("删除失败!"); }); }
</script>
</body>
</html>
