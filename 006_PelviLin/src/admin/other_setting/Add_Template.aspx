<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.other_setting.Add_Template" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>添加模板</title>
	<script type="text/javascript">
	function SaveCheck()
	{
		if (typeof CheckRight == "function" && CheckRight() == false) return false;
		if (document.getElementById("BaseTextBox1").value == "") { alert("请输入模板名称！"); return false; }
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server" enctype="multipart/form-data">
		<h3>添加模板 <a href="Template_Manage.aspx">模板管理</a></h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_Template">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="TemplateId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="TemplateImage" Visible="false" />
			模板名称：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="TemplateName" /><br />
			样式表：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="SelectCss" /><br />
			<ez:BaseTextBox ID="BaseTextBox3" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox4" runat="server" Visible="false" />
			使用权限：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="UserRight" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="UserRight" ControlValue="1" Text="普通及以上" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="UserRight" ControlValue="2" Text="诚信通会员" /></ez:BaseRadioButtonGroup>
		</q:SystemPanel>
		预览图：<asp:Image ID="Image1" runat="server" ImageUrl="/Images/nopic3.gif" /> <ez:BaseUploadFile ID="BaseUploadFile1" runat="server" /><br />
		允许的图片类型：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" Width="300" /><br />
		<q:SaveButton ID="SaveButton1" runat="server" Text="提交" OnClick="SaveButton1_Click" />
		<q:SaveButton ID="SaveButton2" runat="server" Text="返回" Visible="false" OnClick="SaveButton2_Click" />
	</form>
</body>
</html>
