<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Slide" %>
