<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.Include.Footer" %>
<asp:Literal ID="Literal1" runat="server" />
<div><%= Literal2 %></div>
