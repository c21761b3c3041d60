<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.UserControl.RecommendCompany" %>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><li><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("CompanyName") %>' /><asp:Literal ID="Literal2" runat="server" /></li></ItemTemplate></asp:Repeater>
