<%@ Control Language="c#" AutoEventWireup="true" CodeBehind="HotQuestion.ascx.cs" Inherits="PelviLin.zhidao.MyControl.HotQuestion" TargetSchema="http://schemas.microsoft.com/intellisense/ie5"%>
<asp:Literal ID="Literal1" runat="server"></asp:Literal>
