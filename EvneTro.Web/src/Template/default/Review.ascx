<div class="review"><h3>评论</h3><ul id="reviewList"></ul>
<form onsubmit="addReview(this); return false;"><input type="hidden" name="com" value="add<%= reviewCom %>review" /><input type="hidden" name="toid" value="<%= reviewID %>" /><input type="hidden" name="naviid" value="<%= naviid %>" /><input type="hidden" name="mid" value="<%= _memberID %>" />
<p><textarea name="reviewcontent" rows="4" cols="50"></textarea></p><p><input type="submit" value="发表评论" /> <span id="reviewMsg"></span></p></form></div>
<script>
function formData(f) { var a = []; for (var i = 0; i < f.elements.length; i++) if (f.elements[i].name) a.push(f.elements[i].name + "=" + encodeURIComponent(f.elements[i].value)); return a.join("&"); }
function addReview(f) { if (f.reviewcontent.value == "") { document.getElementById("reviewMsg").innerHTML = "请填写评论内容"; return; } dataDispose(formData(f), function (r) { document.getElementById("reviewMsg").innerHTML = r == "1" ? "评论成功，请等待管理员审核" : r == "2" ? "本站已关闭评论" : "评论失败"; if (r == "1") f.reviewcontent.value = ""; }); }
dataDispose("com=get<%= reviewCom %>review&toid=<%= reviewID %>&page=1", function (r) { var d = JSON.parse(r.split("|||")[0]), h = ""; for (var i = 0; i < d.length; i++) { var t = document.createElement("li"); t.textContent = d[i].nickname + " (" + d[i].time2 + " " + d[i].ipcity + ")：" + d[i].content; document.getElementById("reviewList").appendChild(t); } });
</script>
