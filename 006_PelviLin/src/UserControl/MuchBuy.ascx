<%@ Control Language="c#" AutoEventWireup="true" Codebehind="MuchBuy.ascx.cs" Inherits="PelviLin.UserControl.MuchBuy" TargetSchema="http://schemas.microsoft.com/intellisense/ie5"%>
<asp:datalist id="DataList1" Width="100%" cellpadding="0" cellspacing="0" border="0" runat="server">
	<ItemTemplate>
		<li><asp:Label id="Label2" runat="server"></asp:Label><asp:HyperLink id="HyperLink1" runat="server"></asp:HyperLink><asp:Label id="Label1" runat="server" Visible="False" Text='<%#DataBinder.Eval(Container.DataItem,"WareId").ToString()%>'></asp:Label>
	</ItemTemplate>
</asp:datalist>
