<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.MyControl.NoResolved" %>
<asp:Literal ID="Literal1" runat="server" />
