<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Content_Tree" %>
<script runat="server">
    static readonly string[] lists = { "", "Content_PageList", "Content_PicList", "Content_ArticleList", "Content_ProductList", "Content_DownLoadList", "Content_VideoList", "Content_JobList", "Content_MessageList" };
    string link(System.Data.DataRow n)
    {
        int m = Convert.ToInt32(n["moduleid"]);
        string page = m > 0 && m < lists.Length ? lists[m] : "";
        string name = HttpUtility.HtmlEncode(n["name"]);
        return page == "" ? name : "<a href=\"" + page + ".aspx?naviid=" + n["id"] + "&amp;naviname=" + HttpUtility.UrlEncode(n["name"].ToString()) + "\">" + name + "</a> <small>(" + HttpUtility.HtmlEncode(n["modulename"]) + ")</small>";
    }
</script>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>栏目内容</title></head>
<body>
<h2>栏目内容</h2>
<ul>
<% foreach (System.Data.DataRow p in _parenDat.Rows) { %><li><%= link(p) %>
<% System.Data.DataTable sons = getSonDat(p["id"].ToString()); if (sons.Rows.Count > 0) { %><ul><% foreach (System.Data.DataRow s in sons.Rows) { %><li><%= link(s) %></li><% } %></ul><% } %></li>
<% } %>
</ul>
</body>
</html>
