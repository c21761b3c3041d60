<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.UserControl.WareClassControl" %>
<asp:Literal ID="Literal1" runat="server" />
