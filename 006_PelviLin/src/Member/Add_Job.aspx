<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Add_Job" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>发布招聘信息</title>
	<script type="text/javascript">
	function F(id) { return document.getElementById(id); }
	function GetClass1(o)
	{
		var list = F("BaseListBox2");
		list.options.length = 0;
		ShowInforManage.GetClassIds(parseInt(o.value), function(ids)
		{
			ShowInforManage.GetClassNames(parseInt(o.value), function(names)
			{
				for (var i = 0; ids.value && i < ids.value.length; i++) list.options.add(new Option(names.value[i], ids.value[i]));
			});
		});
		return true;
	}
	function SaveCheck()
	{
		if (typeof CheckRight == "function" && CheckRight() == false) return false;
		if (F("BaseTextBox1").value == "") { alert("请输入职位名称！"); return false; }
		if (F("BaseListBox2").selectedIndex < 0) { alert("请选择行业类别！"); return false; }
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>发布招聘信息</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_JobInfor">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="JobID" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="UserId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="State" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="EndDate" ColumnType="DateTimeType" Visible="false" />
			<table>
				<tr><td>职位名称：</td><td><ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="JobTitle" /></td></tr>
				<tr><td>所属行业：</td><td><ez:BaseListBox ID="BaseListBox1" runat="server" ColumnName="JobBigID" ColumnType="NumberType" Rows="6" /><ez:BaseListBox ID="BaseListBox2" runat="server" ColumnName="JobSmallID" ColumnType="NumberType" Rows="6" /></td></tr>
				<tr><td>招聘人数：</td><td><ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="JobNum" /></td></tr>
				<tr><td>工作地点：</td><td><ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="JobAddress" /></td></tr>
				<tr><td>职位描述：</td><td><ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="JobContent" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
				<tr><td>有效期：</td><td><ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="p" Text="10天" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="p" Text="20天" /><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="p" Text="1个月" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton4" runat="server" GroupName="p" Text="3个月" /><ez:BaseRadioButton ID="BaseRadioButton5" runat="server" GroupName="p" Text="6个月" /></ez:BaseRadioButtonGroup></td></tr>
			</table>
			<ez:BaseTextBox ID="BaseTextBox5" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox6" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox7" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox8" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox9" runat="server" Visible="false" /><ez:BaseDropDownList ID="BaseDropDownList1" runat="server" Visible="false" />
			<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup2" runat="server" Visible="false"><ez:BaseRadioButton ID="BaseRadioButton6" runat="server" GroupName="s" /><ez:BaseRadioButton ID="BaseRadioButton7" runat="server" GroupName="s" /><ez:BaseRadioButton ID="BaseRadioButton8" runat="server" GroupName="s" /></ez:BaseRadioButtonGroup>
		</q:SystemPanel>
		<q:SaveButton ID="SaveButton1" runat="server" Text="发布" OnClick="SaveButton1_Click" />
	</form>
</body>
</html>
