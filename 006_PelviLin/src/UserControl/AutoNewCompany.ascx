<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.UserControl.AutoNewCompany" %>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><li><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("CompanyName") %>' /> <asp:Literal ID="Literal2" runat="server" Visible="false" Text='<%# Eval("date2") %>' /></li></ItemTemplate></asp:Repeater>
