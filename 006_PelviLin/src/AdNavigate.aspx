<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.AdNavigate" %>
<form id="form1" runat="server"></form>
