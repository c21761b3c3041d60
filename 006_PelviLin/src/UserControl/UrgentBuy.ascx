<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.UserControl.UrgentBuy" %>
<asp:Label ID="Label1" runat="server" />
