<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Reg_Ctrl" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>注册控制</title></head>
<body>
	<form id="form1" runat="server">
		<h3>注册控制</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_RegControl">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" />
			会员注册：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="IsClose" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="IsClose" ControlValue="0" Text="开放" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="IsClose" ControlValue="1" Text="关闭" /></ez:BaseRadioButtonGroup>
			注册协议：<ez:MuliteTextBox ID="MuliteTextBox1" runat="server" ColumnName="RegContent" TextMode="MultiLine" Columns="80" Rows="15" /><br />
			<ez:BaseTextBox ID="BaseTextBox1" runat="server" Visible="false" />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
