<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Navi" %>
