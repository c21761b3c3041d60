<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.UserControl.ForSeo" %>
