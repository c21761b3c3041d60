<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Add_ShowBidding" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>竞价排名</title>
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
	function Pick(o) { F("BaseTextBox4").value = o.value; F("BaseTextBox1").value = o.options[o.selectedIndex].text; }
	function GetClass1(o) { Pick(o); FillClass(F("BaseListBox2"), o.value); F("BaseListBox3").options.length = 0; return true; }
	function GetClass2(o) { Pick(o); FillClass(F("BaseListBox3"), o.value); return true; }
	function GetClass3(o) { Pick(o); return true; }
	function SaveCheck2() { if (F("BaseTextBox4").value == "") { alert("请选择竞价类别！"); return false; } return true; }
	function SaveCheck()
	{
		if (!SaveCheck2()) return false;
		if (F("BaseTextBox2").value == "" && F("BaseTextBox3").value == "") { alert("请输入加价或出价！"); return false; }
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>竞价排名</h3>
		竞价类别：<ez:BaseListBox ID="BaseListBox1" runat="server" Rows="6" /><ez:BaseListBox ID="BaseListBox2" runat="server" Rows="6" /><ez:BaseListBox ID="BaseListBox3" runat="server" Rows="6" />
		<q:SaveButton ID="SaveButton2" runat="server" Text="查看底价" OnClick="SaveButton2_Click" /><br />
		关键词：<asp:Label ID="Label2" runat="server" /><asp:Label ID="Label1" runat="server" /> <ez:BaseLabel ID="BaseLabel1" runat="server" Visible="false" />
		底价：<ez:BaseLabel ID="BaseLabel2" runat="server" /> 现价：<ez:BaseLabel ID="BaseLabel3" runat="server" /> 最小加价：<ez:BaseLabel ID="BaseLabel8" runat="server" /><ez:BaseLabel ID="BaseLabel9" runat="server" Visible="false" /><asp:Label ID="Label6" runat="server" Visible="false" /><br />
		当前最高出价：<ez:BaseLabel ID="BaseLabel4" runat="server" Visible="false" /><asp:Label ID="Label5" runat="server" /> 本期截止：<asp:Label ID="Label4" runat="server" />
		<asp:Label ID="Label7" runat="server" Visible="false" Text="该类别暂无竞价" />
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false">
			<Columns>
				<asp:TemplateColumn HeaderText="公司"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyName") %>' /><asp:Label ID="Label9" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "UserName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="ShowPrice" HeaderText="出价" />
				<asp:BoundColumn DataField="RequsetDate" HeaderText="竞价时间" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_ShowBidding">
			<ez:BaseLabel ID="BaseLabel5" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel6" runat="server" ColumnName="UserId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel7" runat="server" ColumnName="State" ColumnType="NumberType" Visible="false" Text="1" />
			<ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="ClassId" ColumnType="NumberType" style="display:none" />
			类别：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="KeyWord" /><br />
			在底价上加价：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="AddPrice" ColumnType="NumberType" />元 或直接出价：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="ShowPrice" ColumnType="NumberType" />元
			<ez:BaseTextBox ID="BaseTextBox5" runat="server" Visible="false" />
			<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" Visible="false"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="r" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="r" /><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="r" /></ez:BaseRadioButtonGroup>
		</q:SystemPanel>
		<q:SaveButton ID="SaveButton1" runat="server" Text="提交竞价" OnClick="SaveButton1_Click" />
		<a href="Manage_ShowBidding.aspx">我的竞价</a>
	</form>
</body>
</html>
