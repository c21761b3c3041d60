<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.MyControl.AskClassControl" %>
<asp:Literal ID="Literal1" runat="server" />
