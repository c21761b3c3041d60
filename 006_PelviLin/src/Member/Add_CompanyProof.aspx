<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Add_CompanyProof" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>企业证书</title>
	<script type="text/javascript">
	function SaveCheck() { return typeof CheckRight != "function" || CheckRight() != false; }
	</script>
</head>
<body>
	<form id="form1" runat="server" enctype="multipart/form-data">
		<h3>企业证书（营业执照）</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_CompanyProof">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="UserId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel11" runat="server" ColumnName="ImageName" Visible="false" />
			<ez:BaseTextBox ID="BaseTextBox1" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox2" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox3" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox4" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox5" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox6" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox7" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox8" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox9" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox10" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox11" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox12" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox13" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox14" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox15" runat="server" Visible="false" />
			<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" Visible="false"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="r" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="r" /></ez:BaseRadioButtonGroup>
		</q:SystemPanel>
		证书图片：<asp:Image ID="Image1" runat="server" ImageUrl="/Images/nopic3.gif" /> <ez:BaseUploadFile ID="BaseUploadFile1" runat="server" /><br />
		允许的图片类型：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" Width="300" /><br />
		<q:SaveButton ID="SaveButton1" runat="server" Text="提交" OnClick="SaveButton1_Click" />
	</form>
</body>
</html>
