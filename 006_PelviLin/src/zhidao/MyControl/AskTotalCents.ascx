<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.MyControl.AskTotalCents" %>
<table><tr><th>排名</th><th>用户名</th><th></th><th>积分</th></tr><asp:Literal ID="Literal1" runat="server" /></table>
