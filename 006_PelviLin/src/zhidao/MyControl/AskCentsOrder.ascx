<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.MyControl.AskCentsOrder" %>
<asp:Literal ID="Literal1" runat="server" />
