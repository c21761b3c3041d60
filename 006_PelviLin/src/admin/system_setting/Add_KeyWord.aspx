<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Add_KeyWord" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>添加竞价关键字</title>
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
	function GetClass1(o) { FillClass(F("BaseListBox2"), o.value); F("BaseListBox3").options.length = 0; F("BaseTextBox5").value = o.value; return true; }
	function GetClass2(o) { FillClass(F("BaseListBox3"), o.value); F("BaseTextBox5").value = o.value; return true; }
	function GetClass3(o) { F("BaseTextBox5").value = o.value; return true; }
	function SaveCheck()
	{
		if (F("BaseTextBox5").value == "") { alert("选择类别！"); return false; }
		if (F("BaseTextBox1").value == "") { alert("输入关键字！"); return false; }
		if (isNaN(parseInt(F("BaseTextBox2").value))) { alert("输入底价！"); return false; }
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>竞价关键字</h3>
		类别：<ez:BaseListBox ID="BaseListBox1" runat="server" Rows="8" /><ez:BaseListBox ID="BaseListBox2" runat="server" Rows="8" /><ez:BaseListBox ID="BaseListBox3" runat="server" Rows="8" /><br />
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_KeyPrice">
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" />
			类别编号：<ez:BaseTextBox ID="BaseTextBox5" runat="server" ColumnName="ClassId" ColumnType="NumberType" ReadOnly="true" /><br />
			关键字：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="KeyWord" /><br />
			底价（元）：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="BasePrice" ColumnType="NumberType" /><br />
			每次加价（元）：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="AddPrice" ColumnType="NumberType" /><br />
			一口价（元）：<ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="Price" ColumnType="NumberType" /><br />
			<ez:BaseTextBox ID="BaseTextBox6" runat="server" Visible="false" />
			<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" Visible="false"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" /><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" /></ez:BaseRadioButtonGroup>
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
