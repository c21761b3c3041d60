<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Add_Honors" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>荣誉证书</title>
	<script type="text/javascript">
	function SaveCheck()
	{
		if (typeof CheckRight == "function" && CheckRight() == false) return false;
		if (document.getElementById("BaseTextBox1").value == "") { alert("请输入证书名称！"); return false; }
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server" enctype="multipart/form-data">
		<h3>荣誉证书</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_CompanyHonors">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="HonorId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="UserId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="State" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="HonorImageName" Visible="false" />
			证书名称：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="HonorName" Width="300" />
			<ez:BaseTextBox ID="BaseTextBox2" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox3" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox4" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox5" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox6" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox7" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox8" runat="server" Visible="false" /><ez:BaseDropDownList ID="BaseDropDownList1" runat="server" Visible="false" />
		</q:SystemPanel><br />
		证书图片：<asp:Image ID="Image1" runat="server" ImageUrl="/Images/nopic3.gif" /> <ez:BaseUploadFile ID="BaseUploadFile1" runat="server" /><br />
		允许的图片类型：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" Width="300" /><br />
		<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
	</form>
</body>
</html>
