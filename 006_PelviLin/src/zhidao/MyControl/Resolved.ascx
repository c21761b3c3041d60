<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.MyControl.Resolved" %>
<asp:Literal ID="Literal1" runat="server" />
