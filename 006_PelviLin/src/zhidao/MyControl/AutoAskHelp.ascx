<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.MyControl.AutoAskHelp" %>
<asp:Literal ID="Literal1" runat="server" />
