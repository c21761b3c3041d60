<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Add_Friend" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>添加商友</title></head>
<body>
	<form id="form1" runat="server">
		<h3>添加商友</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_Friend">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="FriendID" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="UserId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="ForUserId" ColumnType="NumberType" Visible="false" />
			用户名：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="UserName" /><br />
			姓名：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="RealName" /><br />
			公司名称：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="CompanyName" Width="300" /><br />
			分组：<ez:BaseDropDownList ID="BaseDropDownList1" runat="server" ColumnName="FriendClass" ColumnType="NumberType"><asp:ListItem Value="1">商界好友</asp:ListItem><asp:ListItem Value="2">我的供应商</asp:ListItem><asp:ListItem Value="3">我的采购商</asp:ListItem><asp:ListItem Value="0">其他</asp:ListItem></ez:BaseDropDownList><br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
