<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.PageInfo" %>
