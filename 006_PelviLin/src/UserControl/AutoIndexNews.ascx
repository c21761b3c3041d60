<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.UserControl.AutoIndexNews" %>
<ul><asp:Literal ID="Literal1" runat="server" /></ul>
