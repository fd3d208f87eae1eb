<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.MemberDispose" %>
