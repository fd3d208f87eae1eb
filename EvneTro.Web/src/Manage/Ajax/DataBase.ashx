<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.DataBase" %>
