<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Manage_MyPay" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>我的账单</title></head>
<body>
	<form id="form1" runat="server">
		<h3><asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="Manage_MyPay.aspx" /></h3>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:BoundColumn DataField="OrderId" HeaderText="订单号" />
				<asp:BoundColumn DataField="OrderMoney" HeaderText="金额" />
				<asp:BoundColumn DataField="PayType" HeaderText="支付方式" />
			</Columns>
		</ez:EzBaseDataGrid>
	</form>
</body>
</html>
