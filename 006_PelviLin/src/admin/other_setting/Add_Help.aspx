<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.other_setting.Add_Help" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>添加帮助</title></head>
<body>
	<form id="form1" runat="server">
		<h3>添加帮助</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_HelpInfor">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="Content" Visible="false" />
			分类：<ez:BaseDropDownList ID="BaseDropDownList1" runat="server" ColumnName="HelpClassId" ColumnType="NumberType" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="BaseDropDownList1" ErrorMessage="请选择分类" /><br />
			标题：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="Name" Width="300" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="BaseTextBox1" ErrorMessage="请输入标题" />
		</q:SystemPanel>
		<fck:FCKeditor ID="FCKeditor1" runat="server" />
		<q:SaveButton ID="SaveButton1" runat="server" Text="提交" OnClick="SaveButton1_Click" />
	</form>
</body>
</html>
