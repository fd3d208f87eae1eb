<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Video" %>
