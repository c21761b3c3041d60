<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Apply_Trust" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>申请诚信会员</title>
	<script type="text/javascript">
	function SaveCheck()
	{
		if (typeof CheckRight == "function" && CheckRight() == false) return false;
		if (document.forms[0].BaseTextBox2.value == "") { alert("输入联系人！"); return false; }
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>申请诚信会员</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_CompanyInfor">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="UserId" ColumnType="NumberType" Visible="false" />
			<table>
				<tr><td>公司名称：</td><td><ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="CompanyName" Width="300" /></td></tr>
				<tr><td>联系人：</td><td><ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="RealName" />
					<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="Sex" ColumnType="StringType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="s" Text="先生" ControlValue="先生" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="s" Text="女士" ControlValue="女士" /></ez:BaseRadioButtonGroup></td></tr>
				<tr><td>部门：</td><td><ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="Department" /></td></tr>
				<tr><td>电话：</td><td><ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="Tel" Width="40" />-<ez:BaseTextBox ID="BaseTextBox5" runat="server" Width="90" />-<ez:BaseTextBox ID="BaseTextBox6" runat="server" Width="40" /></td></tr>
				<tr><td>电子邮件：</td><td><ez:BaseTextBox ID="BaseTextBox7" runat="server" ColumnName="Email" /></td></tr>
				<tr><td>手机：</td><td><ez:BaseTextBox ID="BaseTextBox8" runat="server" ColumnName="Phone" /></td></tr>
			</table>
		</q:SystemPanel>
		<q:SaveButton ID="SaveButton1" runat="server" Text="提交申请" OnClick="SaveButton1_Click" />
	</form>
</body>
</html>
