<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.reg" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>会员注册</title>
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
	function GetProvince(o) { Fill(F("BaseDropDownList2"), o.value, "省份"); Fill(F("BaseDropDownList3"), 0, "地级市"); Fill(F("BaseDropDownList4"), 0, "市、县级市、县"); return true; }
	function GetCitys(o) { Fill(F("BaseDropDownList3"), o.value, "地级市"); Fill(F("BaseDropDownList4"), 0, "市、县级市、县"); return true; }
	function GetTowns(o) { Fill(F("BaseDropDownList4"), o.value, "市、县级市、县"); return true; }
	function Checked(ids, values)
	{
		for (var i = 0; i < ids.length; i++) if (F(ids[i]).checked) return values ? values[i] : document.querySelector("label[for='" + ids[i] + "']").innerHTML;
		return "";
	}
	function V(id) { return F(id).value; }
	function Ok(r, next) { if (r.value == "right") next(); else { F("Label1").innerHTML = r.value || r.error; alert(r.value || r.error); } }
	function Reg()
	{
		if (typeof CheckRight == "function" && CheckRight() == false) return false;
		if (V("BaseTextBox1") == "") { alert("输入用户名！"); return false; }
		if (V("BaseTextBox2") == "" || V("BaseTextBox2") != V("BaseTextBox3")) { alert("两次输入的密码不一致！"); return false; }
		if (V("BaseTextBox5") == "") { alert("输入公司名称！"); return false; }
		if (!F("agree").checked) { alert("请阅读并同意注册协议！"); return false; }
		var infor = ["", V("BaseTextBox9"), Checked(["BaseRadioButton4", "BaseRadioButton5"]), V("BaseTextBox10"), V("BaseTextBox11"),
			V("BaseTextBox12") + "-" + V("BaseTextBox13") + "-" + V("BaseTextBox14"), V("BaseTextBox15") + "-" + V("BaseTextBox16") + "-" + V("BaseTextBox17"), V("BaseTextBox18"),
			Checked(["BaseRadioButton1", "BaseRadioButton2", "BaseRadioButton3"], ["1", "2", "3"]), V("BaseTextBox5"),
			V("BaseDropDownList1"), V("BaseDropDownList2"), V("BaseDropDownList3"), V("BaseDropDownList4"), V("BaseTextBox6"), V("BaseDropDownList5"),
			Checked(["BaseRadioButton6", "BaseRadioButton7", "BaseRadioButton8", "BaseRadioButton9"]), V("BaseTextBox7"), V("BaseTextBox8"),
			V("BaseTextBox1"), V("BaseTextBox2"), V("BaseDropDownList6"), V("BaseTextBox4")];
		UserRegister.CheckIsCompanyUser(V("BaseTextBox1"), function(r) { Ok(r, function() {
		UserRegister.CheckIsCompanyName(V("BaseTextBox5"), function(r) { Ok(r, function() {
		UserRegister.CheckValidCode(V("BaseTextBox19"), function(r) { Ok(r, function() {
		UserRegister.SaveCompanyInfor(infor, function(r)
		{
			if (r.value == "1") location.href = "Index.aspx";
			else if (r.value == "0") { alert("注册成功，请等待管理员审核！"); location.href = "/Index.aspx"; }
			else alert(r.value || r.error);
		}); }); }); }); }); }); });
		return false;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>会员注册</h3>
		<asp:Label ID="Label1" runat="server" ForeColor="Red" />
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_CompanyUser">
			<table>
				<tr><td><ez:BaseLabel ID="BaseLabel1" runat="server" Text="用户名：" /></td><td><ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="UserName" /></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel2" runat="server" Text="密码：" /></td><td><ez:BaseTextBox ID="BaseTextBox2" runat="server" TextMode="Password" /></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel3" runat="server" Text="确认密码：" /></td><td><ez:BaseTextBox ID="BaseTextBox3" runat="server" TextMode="Password" /></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel4" runat="server" Text="密码提示问题：" /></td><td><ez:BaseDropDownList ID="BaseDropDownList6" runat="server" ColumnName="Question"><asp:ListItem>我的出生地是？</asp:ListItem><asp:ListItem>我母亲的名字是？</asp:ListItem><asp:ListItem>我的小学校名是？</asp:ListItem></ez:BaseDropDownList></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel5" runat="server" Text="答案：" /></td><td><ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="Result" /></td></tr>
			</table>
		</q:SystemPanel>
		<q:SystemPanel ID="SystemPanel2" runat="server" TableName="HR_CompanyInfor">
			<table>
				<tr><td><ez:BaseLabel ID="BaseLabel6" runat="server" Text="公司名称：" /></td><td><ez:BaseTextBox ID="BaseTextBox5" runat="server" ColumnName="CompanyName" /></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel7" runat="server" Text="企业类型：" /></td><td><ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="CompanyType" ColumnType="StringType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="t" Text="企业单位" ControlValue="1" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="t" Text="个体经营" ControlValue="2" /><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="t" Text="其他组织" ControlValue="3" /></ez:BaseRadioButtonGroup></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel8" runat="server" Text="所在地区：" /></td><td><ez:BaseDropDownList ID="BaseDropDownList1" runat="server" ColumnName="CountryID" /><ez:BaseDropDownList ID="BaseDropDownList2" runat="server" ColumnName="ProvinceID" /><ez:BaseDropDownList ID="BaseDropDownList3" runat="server" ColumnName="CityID" /><ez:BaseDropDownList ID="BaseDropDownList4" runat="server" ColumnName="TownID" /></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel9" runat="server" Text="详细地址：" /></td><td><ez:BaseTextBox ID="BaseTextBox6" runat="server" ColumnName="Address" /></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel10" runat="server" Text="所属行业：" /></td><td><ez:BaseDropDownList ID="BaseDropDownList5" runat="server" ColumnName="BigId" /></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel11" runat="server" Text="主营方向：" /></td><td><ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup3" runat="server" ColumnName="MainDirection" ColumnType="StringType"><ez:BaseRadioButton ID="BaseRadioButton6" runat="server" GroupName="m" Text="生产型" ControlValue="生产型" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton7" runat="server" GroupName="m" Text="贸易型" ControlValue="贸易型" /><ez:BaseRadioButton ID="BaseRadioButton8" runat="server" GroupName="m" Text="服务型" ControlValue="服务型" /><ez:BaseRadioButton ID="BaseRadioButton9" runat="server" GroupName="m" Text="其他" ControlValue="其他" /></ez:BaseRadioButtonGroup></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel12" runat="server" Text="供应产品：" /></td><td><ez:BaseTextBox ID="BaseTextBox7" runat="server" ColumnName="SaleProduct" /></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel13" runat="server" Text="采购产品：" /></td><td><ez:BaseTextBox ID="BaseTextBox8" runat="server" ColumnName="BuyProduct" /></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel14" runat="server" Text="联系人：" /></td><td><ez:BaseTextBox ID="BaseTextBox9" runat="server" ColumnName="RealName" /><ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup2" runat="server" ColumnName="Sex" ColumnType="StringType"><ez:BaseRadioButton ID="BaseRadioButton4" runat="server" GroupName="s" Text="先生" ControlValue="先生" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton5" runat="server" GroupName="s" Text="女士" ControlValue="女士" /></ez:BaseRadioButtonGroup></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel15" runat="server" Text="部门：" /></td><td><ez:BaseTextBox ID="BaseTextBox10" runat="server" ColumnName="Department" /></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel16" runat="server" Text="电子邮件：" /></td><td><ez:BaseTextBox ID="BaseTextBox11" runat="server" ColumnName="Email" /></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel17" runat="server" Text="电话：" /></td><td><ez:BaseTextBox ID="BaseTextBox12" runat="server" Width="40" />-<ez:BaseTextBox ID="BaseTextBox13" runat="server" Width="90" />-<ez:BaseTextBox ID="BaseTextBox14" runat="server" Width="40" /></td></tr>
				<tr><td><ez:BaseLabel ID="BaseLabel18" runat="server" Text="传真：" /></td><td><ez:BaseTextBox ID="BaseTextBox15" runat="server" Width="40" />-<ez:BaseTextBox ID="BaseTextBox16" runat="server" Width="90" />-<ez:BaseTextBox ID="BaseTextBox17" runat="server" Width="40" /></td></tr>
				<tr><td>手机：</td><td><ez:BaseTextBox ID="BaseTextBox18" runat="server" ColumnName="Phone" /></td></tr>
				<tr><td>验证码：</td><td><ez:BaseTextBox ID="BaseTextBox19" runat="server" Width="60" /> <asp:Image ID="Image1" runat="server" ImageUrl="ValidCode.aspx" AlternateText="验证码" /></td></tr>
			</table>
		</q:SystemPanel>
		<p><input type="checkbox" id="agree" checked="checked" /> 我已阅读并同意 <a href="Agreement.aspx" target="_blank">会员注册协议</a></p>
		<input type="button" id="RegButton" value="同意协议并注册" onclick="return Reg();" />
		<uc:Footer ID="Footer1" runat="server" />
	</form>
</body>
</html>
