<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Add_Service" %>
<html>
<head id="Head1" runat="server">
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>发布服务信息</title>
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
	function GetClass1(o) { FillClass(F("BaseListBox2"), o.value); return true; }
	function Panel1Visible() { F("Panel1").style.display = ""; F("Panel2").style.display = "none"; return true; }
	function Panel2Visible() { F("Panel1").style.display = "none"; F("Panel2").style.display = ""; return true; }
	function SaveCheck()
	{
		if (typeof CheckRight == "function" && CheckRight() == false) return false;
		if (F("BaseListBox1").selectedIndex < 0 || F("BaseListBox2").selectedIndex < 0) { alert("请选择行业类别！"); return false; }
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server" enctype="multipart/form-data">
		<h3>发布服务信息</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_WareInfor">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="WareId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="ImageName1" Visible="false" />
			<table>
				<tr><td>信息类型：</td><td><ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="WareType" ColumnType="StringType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="t" Text="提供服务" ControlValue="提供服务" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="t" Text="寻求服务" ControlValue="寻求服务" /><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="t" Text="紧急寻求服务" ControlValue="紧急寻求服务" /></ez:BaseRadioButtonGroup></td></tr>
				<tr><td>标题：</td><td><ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="WareTitle" /></td></tr>
				<tr><td>关键字：</td><td><ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="WareKey" /></td></tr>
				<tr><td>行业类别：</td><td><ez:BaseListBox ID="BaseListBox1" runat="server" ColumnName="BigId" ColumnType="NumberType" Rows="6" /><ez:BaseListBox ID="BaseListBox2" runat="server" Rows="6" /></td></tr>
				<tr><td>自定义分类：</td><td><ez:BaseDropDownList ID="BaseDropDownList1" runat="server" ColumnName="MyClassId" ColumnType="NumberType" /></td></tr>
			</table>
			<table id="Panel1">
				<tr><td>计量单位：</td><td><ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="Units" /></td></tr>
				<tr><td>服务价格：</td><td><ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="Price" /></td></tr>
				<tr><td>最小起订量：</td><td><ez:BaseTextBox ID="BaseTextBox5" runat="server" ColumnName="SmallOrderNum" /></td></tr>
				<tr><td>服务能力：</td><td><ez:BaseTextBox ID="BaseTextBox6" runat="server" ColumnName="GoodsTotal" /></td></tr>
			</table>
			<table id="Panel2">
				<tr><td>服务数量：</td><td><ez:BaseTextBox ID="BaseTextBox7" runat="server" ColumnName="BuyNum" /></td></tr>
				<tr><td>包装说明：</td><td><ez:BaseTextBox ID="BaseTextBox8" runat="server" ColumnName="BuyPacking" /></td></tr>
				<tr><td>价格说明：</td><td><ez:BaseTextBox ID="BaseTextBox9" runat="server" ColumnName="BuyPriceRemark" /></td></tr>
				<tr><td>规格要求：</td><td><ez:BaseTextBox ID="BaseTextBox10" runat="server" ColumnName="BuySpecification" /></td></tr>
			</table>
			有效期：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup2" runat="server" ColumnName="UserPeriod" ColumnType="StringType"><ez:BaseRadioButton ID="BaseRadioButton4" runat="server" GroupName="p" Text="10天" ControlValue="10天" /><ez:BaseRadioButton ID="BaseRadioButton5" runat="server" GroupName="p" Text="20天" ControlValue="20天" /><ez:BaseRadioButton ID="BaseRadioButton6" runat="server" GroupName="p" Text="1个月" ControlValue="1个月" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton7" runat="server" GroupName="p" Text="3个月" ControlValue="3个月" /><ez:BaseRadioButton ID="BaseRadioButton8" runat="server" GroupName="p" Text="6个月" ControlValue="6个月" /></ez:BaseRadioButtonGroup>
			<ez:BaseCheckBox ID="BaseCheckBox1" runat="server" Text="图片加水印" ColumnName="ImageWatermark" ColumnType="NumberType" ControlValue="1" Checked="true" />
		</q:SystemPanel>
		详细说明：<fck:FCKeditor ID="FCKeditor1" runat="server" /><br />
		图片：<asp:Image ID="Image1" runat="server" ImageUrl="/Images/nopic3.gif" /> <ez:BaseUploadFile ID="BaseUploadFile1" runat="server" /><asp:Label ID="Label1" runat="server" Visible="false" /><br />
		允许的图片类型：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" Width="300" /><br />
		<q:SystemPanel ID="SystemPanel3" runat="server" TableName="HR_CompanyInfor">
			公司：<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="CompanyName" /> <ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="RealName" /> <ez:BaseLabel ID="BaseLabel5" runat="server" ColumnName="Sex" /> <ez:BaseLabel ID="BaseLabel6" runat="server" ColumnName="Department" /> 电话：<ez:BaseLabel ID="BaseLabel7" runat="server" ColumnName="Tel" /> 传真：<ez:BaseLabel ID="BaseLabel8" runat="server" ColumnName="Fax" /> 手机：<ez:BaseLabel ID="BaseLabel9" runat="server" ColumnName="Phone" /> 电子邮件：<ez:BaseLabel ID="BaseLabel10" runat="server" ColumnName="Email" /> 地址：<ez:BaseLabel ID="BaseLabel11" runat="server" ColumnName="Address" /> 网址：<ez:BaseLabel ID="BaseLabel12" runat="server" ColumnName="Website" /> QQ：<ez:BaseLabel ID="BaseLabel15" runat="server" ColumnName="qq" />
		</q:SystemPanel>
		<asp:Label ID="Label_ErrorMessage" runat="server" />
		<q:SaveButton ID="SaveButton1" runat="server" Text="发布" OnClick="SaveButton1_Click" />
	</form>
</body>
</html>
