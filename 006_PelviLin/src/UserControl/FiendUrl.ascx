<%@ Control Language="c#" AutoEventWireup="true" Codebehind="FiendUrl.ascx.cs" Inherits="PelviLin.UserControl.FiendUrl" TargetSchema="http://schemas.microsoft.com/intellisense/ie5"%>
<div class="banner_biaozhi2">
	<asp:literal id="Literal1" runat="server"></asp:literal>
</table>
<ul class="banner_all">
	<asp:literal id="Literal2" runat="server"></asp:literal>
