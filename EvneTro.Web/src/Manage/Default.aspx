<%@ Page Language="C#" Inherits="EvneTro.ManageCode.Default" %>
