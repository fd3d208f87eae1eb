<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Industry" %>
