<%@ WebHandler Language="C#" Class="EvneTro.AjaxService.Pinyin" %>
