<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Notice" %>
