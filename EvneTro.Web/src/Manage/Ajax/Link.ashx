<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Link" %>
