<%@ WebHandler Language="C#" Class="EvneTro.Web.Install.Ajax.DataBase" %>
