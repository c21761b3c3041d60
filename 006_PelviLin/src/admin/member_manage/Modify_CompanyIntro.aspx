<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.member_manage.Modify_CompanyIntro" %>
<html>
<head id="Head1" runat="server">
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>公司介绍</title>
	<script type="text/javascript">
	function F(id) { return document.getElementById(id); }
	function FillClass(list, parent)
	{
		list.options.length = 0;
		ShowInforManage.GetClassIds(parseInt(parent), function(ids)
		{
			ShowInforManage.GetClassNames(parseInt(parent), function(names)
			{
				for (var i = 0; ids.value && i < ids.value.length; i++) list.options.add(new Option(names.value[i], ids.value[i]));
			});
		});
	}
	function GetClass1(o) { FillClass(F("BaseListBox2"), o.value); F("BaseListBox3").options.length = 0; F("BaseTextBox19").value = "0"; F("BaseTextBox18").value = "0"; return true; }
	function GetClass2(o) { FillClass(F("BaseListBox3"), o.value); F("BaseTextBox19").value = o.value; F("BaseTextBox18").value = "0"; return true; }
	function GetClass3(o) { F("BaseTextBox18").value = o.value; return true; }
	function SaveCheck()
	{
		if (typeof CheckRight == "function" && CheckRight() == false) return false;
		if (F("BaseTextBox1").value == "") { alert("输入公司名称！"); return false; }
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>修改会员资料</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_CompanyInfor">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="UserId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="SaleProduct" Visible="false" />
			<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="BuyProduct" Visible="false" />
			<ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="ComanyIntro" Visible="false" />
			<table>
				<tr><td>公司名称：</td><td><ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="CompanyName" Width="300" /></td></tr>
				<tr><td>企业类型：</td><td><ez:BaseDropDownList ID="BaseDropDownList1" runat="server" ColumnName="CompanyType" /></td></tr>
				<tr><td>经营模式：</td><td><ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="BusinessModel" ColumnType="StringType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="b" Text="生产型" ControlValue="生产型" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="b" Text="贸易型" ControlValue="贸易型" /><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="b" Text="服务型" ControlValue="服务型" /><ez:BaseRadioButton ID="BaseRadioButton4" runat="server" GroupName="b" Text="其他" ControlValue="其他" /></ez:BaseRadioButtonGroup></td></tr>
				<tr><td>主营方向：</td><td><ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="MainDirection" Width="300" /></td></tr>
				<tr><td>公司地址：</td><td><ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="Address" Width="300" /></td></tr>
				<tr><td>公司网址：</td><td><ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="Website" Width="300" /></td></tr>
				<tr><td>QQ：</td><td><ez:BaseTextBox ID="BaseTextBox5" runat="server" ColumnName="qq" /></td></tr>
				<tr><td>所属行业：</td><td><ez:BaseListBox ID="BaseListBox1" runat="server" ColumnName="BigId" ColumnType="NumberType" Rows="6" /><ez:BaseListBox ID="BaseListBox2" runat="server" Rows="6" /><ez:BaseListBox ID="BaseListBox3" runat="server" Rows="6" />
					<ez:BaseTextBox ID="BaseTextBox19" runat="server" ColumnName="MediumId" ColumnType="NumberType" style="display:none" /><ez:BaseTextBox ID="BaseTextBox18" runat="server" ColumnName="SmallId" ColumnType="NumberType" style="display:none" /><ez:BaseDropDownList ID="BaseDropDownList2" runat="server" Visible="false" /></td></tr>
				<tr><td>供应产品：</td><td>
<ez:BaseTextBox ID="BaseTextBox6" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox7" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox8" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox9" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox10" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox11" runat="server" Width="90" /><br /><ez:BaseTextBox ID="BaseTextBox12" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox13" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox14" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox15" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox16" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox17" runat="server" Width="90" /></td></tr>
				<tr><td>采购产品：</td><td>
<ez:BaseTextBox ID="BaseTextBox22" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox23" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox24" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox25" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox26" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox27" runat="server" Width="90" /><br /><ez:BaseTextBox ID="BaseTextBox28" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox29" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox30" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox31" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox32" runat="server" Width="90" /><ez:BaseTextBox ID="BaseTextBox33" runat="server" Width="90" /></td></tr>
			</table>
		</q:SystemPanel>
		公司详细介绍：<fck:FCKeditor ID="FCKeditor1" runat="server" />
		<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
	</form>
</body>
</html>
