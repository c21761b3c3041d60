<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Cents_Setting" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>积分设置</title></head>
<body>
	<form id="form1" runat="server">
		<h3>积分设置</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_AddCents">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" />
			登录：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="Login" ColumnType="NumberType" /><br />
			注册成功：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="RegSucess" ColumnType="NumberType" /><br />
			添加证书：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="AddProof" ColumnType="NumberType" /><br />
			发布供应：<ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="AddSell" ColumnType="NumberType" /><br />
			发布求购：<ez:BaseTextBox ID="BaseTextBox5" runat="server" ColumnName="AddBuy" ColumnType="NumberType" /><br />
			发布招聘：<ez:BaseTextBox ID="BaseTextBox6" runat="server" ColumnName="AddJob" ColumnType="NumberType" /><br />
			发布新闻：<ez:BaseTextBox ID="BaseTextBox7" runat="server" ColumnName="AddNews" ColumnType="NumberType" /><br />
			<ez:BaseTextBox ID="BaseTextBox8" runat="server" Visible="false" />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
