<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Bottom" %>
