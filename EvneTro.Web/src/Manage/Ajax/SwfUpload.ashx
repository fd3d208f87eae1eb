<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.SwfUpload" %>
