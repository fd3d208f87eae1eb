<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Article" %>
