<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Visit" %>
