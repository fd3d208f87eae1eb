<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Interact" %>
