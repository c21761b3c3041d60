<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Manage_OnlinePay" %>
<html>
<head id="head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>在线支付设置</title></head>
<body>
	<form id="form1" runat="server">
		<h3>在线支付设置</h3>
		<asp:Panel ID="Panel1" runat="server">
			<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
				<Columns>
					<asp:BoundColumn DataField="PlatId" HeaderText="编号" />
					<asp:BoundColumn DataField="PlatName" HeaderText="支付平台" />
					<asp:BoundColumn DataField="Bargainor_id" HeaderText="商户号" />
					<asp:ButtonColumn CommandName="ManageR" Text="修改" />
					<asp:ButtonColumn CommandName="DeleteR" Text="删除" />
				</Columns>
			</ez:EzBaseDataGrid>
		</asp:Panel>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_OnlinePayPlat">
			编号：<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="PlatId" ColumnType="NumberType" /><br />
			支付平台：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="PlatName" /><br />
			商户号：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="Bargainor_id" /><br />
			密钥：<ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="PayKey" /><br />
			<ez:BaseTextBox ID="BaseTextBox5" runat="server" Visible="false" />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
			<asp:ImageButton ID="ImageButton2" runat="server" AlternateText="关闭" OnClick="ImageButton2_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
