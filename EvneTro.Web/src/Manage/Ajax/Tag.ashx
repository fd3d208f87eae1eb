<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Tag" %>
