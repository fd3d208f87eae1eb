<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.TemplateDispose" %>
