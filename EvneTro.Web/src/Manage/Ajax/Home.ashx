<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Home" %>
