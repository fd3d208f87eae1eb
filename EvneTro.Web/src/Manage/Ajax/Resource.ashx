<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Resource" %>
