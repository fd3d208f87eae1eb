<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.DataDispose" %>
