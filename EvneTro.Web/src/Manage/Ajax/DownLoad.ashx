<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.DownLoad" %>
