<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.VerifyCode" %>
