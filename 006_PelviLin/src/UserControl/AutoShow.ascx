<%@ Control Language="c#" AutoEventWireup="true" Codebehind="AutoShow.ascx.cs" Inherits="PelviLin.UserControl.AutoShow" TargetSchema="http://schemas.microsoft.com/intellisense/ie5"%>
<asp:literal id="Literal1" runat="server"></asp:literal>
