<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.UserControl.Ad" %>
<asp:Literal ID="Literal1" runat="server" />
