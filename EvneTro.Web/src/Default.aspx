<%@ Page Language="C#" %>
<% Response.Redirect("/Install/Default.aspx"); %>
