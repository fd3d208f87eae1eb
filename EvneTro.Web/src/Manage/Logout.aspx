<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Logout" %>
