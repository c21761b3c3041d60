<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.other_setting.Add_Ad" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>添加广告</title>
	<script type="text/javascript">
	function F(id) { return document.getElementById(id); }
	function Fill(list, ids, names)
	{
		list.options.length = 0;
		for (var i = 0; ids && i < ids.length; i++) list.options.add(new Option(names[i], ids[i]));
	}
	function FillClass(list, parent)
	{
		ShowInforManage.GetClassIds(parseInt(parent), function(ids) { ShowInforManage.GetClassNames(parseInt(parent), function(names) { Fill(list, ids.value, names.value); }); });
	}
	function SetClass(o) { F("BaseTextBox10").value = o.value; F("BaseTextBox11").value = o.options[o.selectedIndex].text; }
	function GetClass1(o) { FillClass(F("BaseListBox2"), o.value); F("BaseListBox3").options.length = 0; F("BaseTextBox7").value = o.value; F("BaseTextBox9").value = "0"; F("BaseTextBox8").value = "0"; SetClass(o); return true; }
	function GetClass2(o) { FillClass(F("BaseListBox3"), o.value); F("BaseTextBox9").value = o.value; F("BaseTextBox8").value = "0"; SetClass(o); return true; }
	function GetClass3(o) { F("BaseTextBox8").value = o.value; SetClass(o); return true; }
	function CreateOptions(o)
	{
		var id = parseInt(o.value);
		BillManageM.GetPositionId(id, function(ids) { BillManageM.GetPositionName(id, function(names) { Fill(F("BaseDropDownList2"), ids.value, names.value); GetSize(F("BaseDropDownList2")); }); });
		return true;
	}
	function GetSize(o)
	{
		if (o.value == "") return true;
		BillManageM.GetPositionSize(parseInt(o.value), function(s) { if (s.value) { F("BaseTextBox4").value = s.value[0]; F("BaseTextBox5").value = s.value[1]; } });
		return true;
	}
	function SaveCheck()
	{
		if (typeof CheckRight == "function" && CheckRight() == false) return false;
		if (F("BaseDropDownList2").value == "" || F("BaseDropDownList2").value == "0") { alert("请选择广告位置！"); return false; }
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server" enctype="multipart/form-data">
		<h3>添加广告</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_AdManage">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="ImageURL" Visible="false" />
			广告栏目：<ez:BaseDropDownList ID="BaseDropDownList1" runat="server" ColumnName="AdClassID" ColumnType="NumberType" />
			广告位置：<ez:BaseDropDownList ID="BaseDropDownList2" runat="server" ColumnName="PositionID" ColumnType="NumberType" />
			宽<ez:BaseTextBox ID="BaseTextBox4" runat="server" ReadOnly="true" Width="40" />高<ez:BaseTextBox ID="BaseTextBox5" runat="server" ReadOnly="true" Width="40" /><br />
			所属行业：<ez:BaseListBox ID="BaseListBox1" runat="server" Rows="5" /><ez:BaseListBox ID="BaseListBox2" runat="server" Rows="5" /><ez:BaseListBox ID="BaseListBox3" runat="server" Rows="5" />
			<ez:BaseTextBox ID="BaseTextBox7" runat="server" ColumnName="BigID" ColumnType="NumberType" style="display:none" /><ez:BaseTextBox ID="BaseTextBox9" runat="server" ColumnName="MediumID" ColumnType="NumberType" style="display:none" /><ez:BaseTextBox ID="BaseTextBox8" runat="server" ColumnName="SmallId" ColumnType="NumberType" style="display:none" />
			<ez:BaseTextBox ID="BaseTextBox10" runat="server" ColumnName="ClassId" ColumnType="NumberType" style="display:none" /><ez:BaseTextBox ID="BaseTextBox11" runat="server" ColumnName="ClassName" ReadOnly="true" /><br />
			广告类型：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="ImageType" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="ImageType" ControlValue="1" Text="图片" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="ImageType" ControlValue="2" Text="Flash" /><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="ImageType" ControlValue="3" Text="文字" /></ez:BaseRadioButtonGroup><br />
			打开方式：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup2" runat="server" ColumnName="OpenStyle" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton4" runat="server" GroupName="OpenStyle" ControlValue="1" Text="新窗口" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton5" runat="server" GroupName="OpenStyle" ControlValue="2" Text="本窗口" /></ez:BaseRadioButtonGroup><br />
			链接地址：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="LinkUrl" Width="300" /><br />
			提示文字：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="ImageRemind" Width="300" /><br />
			投放限制：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup4" runat="server" ColumnName="RunLimit" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton8" runat="server" GroupName="RunLimit" ControlValue="1" Text="不限" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton9" runat="server" GroupName="RunLimit" ControlValue="2" Text="按日期" /><ez:BaseRadioButton ID="BaseRadioButton10" runat="server" GroupName="RunLimit" ControlValue="3" Text="按点击数" /></ez:BaseRadioButtonGroup><br />
			最多点击数：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="MaxHitNum" ColumnType="NumberType" /> 已点击：<ez:BaseTextBox ID="BaseTextBox6" runat="server" ColumnName="HitNum" ColumnType="NumberType" /> 截止日期：<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="EndDate" ColumnType="DateTimeType" />
		</q:SystemPanel>
		新截止日期：<input type="text" name="txt1" /><br />
		图片/Flash：<asp:Image ID="Image1" runat="server" ImageUrl="/Images/nopic3.gif" /> <ez:BaseUploadFile ID="BaseUploadFile1" runat="server" /><br />
		允许的图片类型：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" Width="300" /><br />
		<q:SaveButton ID="SaveButton1" runat="server" Text="提交" OnClick="SaveButton1_Click" />
	</form>
</body>
</html>
