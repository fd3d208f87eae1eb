<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Product" %>
