<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.OnlineTools" %>
