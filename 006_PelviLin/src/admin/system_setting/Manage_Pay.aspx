<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Manage_Pay" %>
<html>
<head id="head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>支付记录</title></head>
<body>
	<form id="form1" runat="server">
		<h3>支付记录</h3>
		<asp:Panel ID="Panel1" runat="server">
			公司名称：<asp:TextBox ID="TextBox1" runat="server" /> <q:SaveButton ID="SaveButton3" runat="server" Text="搜索" OnClick="SaveButton3_Click" />
		</asp:Panel>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:BoundColumn DataField="Id" HeaderText="编号" />
				<asp:TemplateColumn HeaderText="会员"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyName") %>' />（<asp:Literal ID="Literal6" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "UserName") %>' />）</ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="OrderId" HeaderText="订单号" />
				<asp:BoundColumn DataField="ProductName" HeaderText="产品" />
				<asp:BoundColumn DataField="OrderMoney" HeaderText="金额" />
				<asp:BoundColumn DataField="PayType" HeaderText="支付方式" />
				<asp:ButtonColumn CommandName="DeleteR" Text="删除" />
			</Columns>
		</ez:EzBaseDataGrid>
	</form>
</body>
</html>
