<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Company_Contact" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>联系方式</title>
	<script type="text/javascript">
	function F(id) { return document.getElementById(id); }
	function Fill(list, parent, first)
	{
		list.options.length = 0;
		list.options.add(new Option(first, "0"));
		if (parseInt(parent) > 0) ShowInforManage.GetCityIds(parseInt(parent), function(ids)
		{
			ShowInforManage.GetCityNames(parseInt(parent), function(names)
			{
				for (var i = 0; ids.value && i < ids.value.length; i++) list.options.add(new Option(names.value[i], ids.value[i]));
			});
		});
	}
	function GetProvince(o) { Fill(F("BaseDropDownList2"), o.value, "省级"); Fill(F("BaseDropDownList3"), 0, "地级市"); Fill(F("BaseDropDownList4"), 0, "市、县级市、县"); F("BaseTextBox14").value = F("BaseTextBox15").value = F("BaseTextBox16").value = "0"; return true; }
	function GetCitys(o) { Fill(F("BaseDropDownList3"), o.value, "地级市"); Fill(F("BaseDropDownList4"), 0, "市、县级市、县"); F("BaseTextBox14").value = o.value; F("BaseTextBox15").value = F("BaseTextBox16").value = "0"; return true; }
	function GetTowns(o) { Fill(F("BaseDropDownList4"), o.value, "市、县级市、县"); F("BaseTextBox15").value = o.value; F("BaseTextBox16").value = "0"; return true; }
	function SaveCheck()
	{
		if (typeof CheckRight == "function" && CheckRight() == false) return false;
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>联系方式</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_CompanyInfor">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="UserId" ColumnType="NumberType" Visible="false" />
			<table>
				<tr><td>联系人：</td><td><ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="RealName" />
					<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="Sex" ColumnType="StringType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="s" Text="先生" ControlValue="先生" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="s" Text="女士" ControlValue="女士" /></ez:BaseRadioButtonGroup></td></tr>
				<tr><td>部门：</td><td><ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="Department" /></td></tr>
				<tr><td>电子邮件：</td><td><ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="Email" /></td></tr>
				<tr><td>手机：</td><td><ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="Phone" /></td></tr>
				<tr><td>电话：</td><td><ez:BaseTextBox ID="BaseTextBox5" runat="server" ColumnName="Tel" Width="40" />-<ez:BaseTextBox ID="BaseTextBox6" runat="server" Width="90" />-<ez:BaseTextBox ID="BaseTextBox7" runat="server" Width="40" /></td></tr>
				<tr><td>传真：</td><td><ez:BaseTextBox ID="BaseTextBox8" runat="server" ColumnName="Fax" Width="40" />-<ez:BaseTextBox ID="BaseTextBox9" runat="server" Width="90" />-<ez:BaseTextBox ID="BaseTextBox10" runat="server" Width="40" /></td></tr>
				<tr><td>所在地区：</td><td><ez:BaseDropDownList ID="BaseDropDownList1" runat="server" ColumnName="CountryID" /><ez:BaseDropDownList ID="BaseDropDownList2" runat="server" /><ez:BaseDropDownList ID="BaseDropDownList3" runat="server" /><ez:BaseDropDownList ID="BaseDropDownList4" runat="server" onchange="F('BaseTextBox16').value = this.value;" />
					<ez:BaseTextBox ID="BaseTextBox14" runat="server" ColumnName="ProvinceID" ColumnType="NumberType" style="display:none" /><ez:BaseTextBox ID="BaseTextBox15" runat="server" ColumnName="CityID" ColumnType="NumberType" style="display:none" /><ez:BaseTextBox ID="BaseTextBox16" runat="server" ColumnName="TownID" ColumnType="NumberType" style="display:none" /></td></tr>
				<tr><td>详细地址：</td><td><ez:BaseTextBox ID="BaseTextBox11" runat="server" ColumnName="Address" Width="300" /></td></tr>
				<tr><td>QQ：</td><td><ez:BaseTextBox ID="BaseTextBox12" runat="server" ColumnName="qq" /></td></tr>
				<tr><td>公司网址：</td><td><ez:BaseTextBox ID="BaseTextBox13" runat="server" ColumnName="Website" Width="300" /></td></tr>
			</table>
			<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup2" runat="server" Visible="false"><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" /><ez:BaseRadioButton ID="BaseRadioButton4" runat="server" /></ez:BaseRadioButtonGroup>
		</q:SystemPanel>
		<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
	</form>
	<script type="text/javascript">F("BaseDropDownList2").value = F("BaseTextBox14").value; F("BaseDropDownList3").value = F("BaseTextBox15").value; F("BaseDropDownList4").value = F("BaseTextBox16").value;</script>
</body>
</html>
