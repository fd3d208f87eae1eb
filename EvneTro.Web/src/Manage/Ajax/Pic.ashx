<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Pic" %>
