<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.other_setting.Add_BrandShow" %>
<html>
<head id="Head1" runat="server">
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>品牌展示</title>
	<script type="text/javascript">
	function SaveCheck() { if (document.getElementById("BaseTextBox1").value == "") { alert("请输入公司名称！"); return false; } return true; }
	</script>
</head>
<body>
	<form id="form1" runat="server" enctype="multipart/form-data">
		<h3>品牌展示 <a href="Manage_BrandShow.aspx">管理</a></h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_BrandShow">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="CompanyId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="ImageName" Visible="false" />
			公司名称：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="CompanyName" /><br />
			网址：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="CompanyUrl" Text="http://" Width="300" /><br />
			说明：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="Remark" Width="300" /><br />
			排序：<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="ClassSort" ColumnType="NumberType" />
		</q:SystemPanel>
		<asp:Image ID="Image1" runat="server" ImageUrl="/Images/nopic3.gif" /> <ez:BaseUploadFile ID="BaseUploadFile1" runat="server" /><br />
		允许的图片类型：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" Width="300" /><br />
		<q:SaveButton ID="SaveButton1" runat="server" Text="提交" OnClick="SaveButton1_Click" />
		<q:SaveButton ID="SaveButton2" runat="server" Text="返回" Visible="false" OnClick="SaveButton2_Click" />
	</form>
</body>
</html>
