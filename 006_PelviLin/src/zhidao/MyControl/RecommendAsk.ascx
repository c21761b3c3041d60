<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.MyControl.RecommendAsk" %>
<asp:Literal ID="Literal1" runat="server" />
