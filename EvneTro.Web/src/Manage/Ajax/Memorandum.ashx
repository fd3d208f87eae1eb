<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Memorandum" %>
