<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Upload_Setting" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>上传设置</title></head>
<body>
	<form id="form1" runat="server">
		<h3>上传设置</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_UploadInfor">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" />
			允许上传的图片类型：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="ImageType" Columns="60" /><br />
			图片大小上限（字节）：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="ImageSize" ColumnType="NumberType" /><br />
			<ez:BaseTextBox ID="BaseTextBox3" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox4" runat="server" Visible="false" />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
