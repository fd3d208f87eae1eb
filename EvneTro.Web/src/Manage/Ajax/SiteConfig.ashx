<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.SiteConfig" %>
