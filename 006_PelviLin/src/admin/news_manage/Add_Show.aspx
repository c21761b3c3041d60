<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.news_manage.Add_Show" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>添加展会</title>
	<script type="text/javascript">
	function SaveCheck()
	{
		if (typeof CheckRight == "function" && CheckRight() == false) return false;
		if (document.getElementById("BaseTextBox1").value == "") { alert("请输入展会名称！"); return false; }
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>添加展会 <a href="Show_Manage.aspx">展会管理</a></h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_ShowInfor">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="ShowId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="ShowRemark" Visible="false" />
			<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="BeginDate" ColumnType="DateTimeType" Visible="false" />
			展会名称：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="ShowName" Width="300" /><br />
			展会类型：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup2" runat="server" ColumnName="ShowStyle" ColumnType="StringType"><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="ShowStyle" ControlValue="1" Text="国内展会" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton4" runat="server" GroupName="ShowStyle" ControlValue="2" Text="国际展会" /></ez:BaseRadioButtonGroup><br />
			开幕日期：<input type="text" id="BeginDate" runat="server" /> 闭幕日期：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="EndDate" ColumnType="DateTimeType" /><br />
			展会地点：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="ShowAddress" Width="300" /><br />
			主办单位：<ez:BaseTextBox ID="BaseTextBox6" runat="server" ColumnName="Organizer" Width="300" /><br />
			承办单位：<ez:BaseTextBox ID="BaseTextBox7" runat="server" ColumnName="Undertaker" Width="300" /><br />
			联系人：<ez:BaseTextBox ID="BaseTextBox8" runat="server" ColumnName="Contact" /> 电话：<ez:BaseTextBox ID="BaseTextBox9" runat="server" ColumnName="Tel" /> 传真：<ez:BaseTextBox ID="BaseTextBox10" runat="server" ColumnName="Fax" /><br />
			电子邮件：<ez:BaseTextBox ID="BaseTextBox12" runat="server" ColumnName="Email" /> 网址：<ez:BaseTextBox ID="BaseTextBox14" runat="server" ColumnName="WebSite" /><br />
			浏览权限：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup3" runat="server" ColumnName="ShowRight" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton5" runat="server" GroupName="ShowRight" ControlValue="1" Text="所有人" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton6" runat="server" GroupName="ShowRight" ControlValue="2" Text="会员" /><ez:BaseRadioButton ID="BaseRadioButton7" runat="server" GroupName="ShowRight" ControlValue="3" Text="VIP会员" /></ez:BaseRadioButtonGroup><br />
			状态：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="State" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="State" ControlValue="3" Text="通过审核" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="State" ControlValue="1" Text="待审核" /></ez:BaseRadioButtonGroup>
			<ez:BaseLabel ID="BaseLabel4" runat="server" />
		</q:SystemPanel>
		展会介绍：<fck:FCKeditor ID="FCKeditor1" runat="server" />
		<q:SaveButton ID="SaveButton1" runat="server" Text="提交" OnClick="SaveButton1_Click" />
	</form>
</body>
</html>
