<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Run_Setting" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>网站运行设置</title></head>
<body>
	<form id="form1" runat="server">
		<h3>网站运行设置</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_OperateInfor">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" />
			生成静态页面：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="CreateHtml" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="CreateHtml" ControlValue="1" Text="是" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="CreateHtml" ControlValue="0" Text="否" /></ez:BaseRadioButtonGroup>
			会员二级域名：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup2" runat="server" ColumnName="TwoConfirm" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="TwoConfirm" ControlValue="1" Text="开启" /><ez:BaseRadioButton ID="BaseRadioButton4" runat="server" GroupName="TwoConfirm" ControlValue="0" Text="关闭" /></ez:BaseRadioButtonGroup>
			会员发布商机：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup3" runat="server" ColumnName="WareConfirm" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton5" runat="server" GroupName="WareConfirm" ControlValue="1" Text="直接通过" /><ez:BaseRadioButton ID="BaseRadioButton6" runat="server" GroupName="WareConfirm" ControlValue="0" Text="需审核" /></ez:BaseRadioButtonGroup>
			会员发布新闻：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup4" runat="server" ColumnName="NewsConfirm" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton7" runat="server" GroupName="NewsConfirm" ControlValue="1" Text="直接通过" /><ez:BaseRadioButton ID="BaseRadioButton8" runat="server" GroupName="NewsConfirm" ControlValue="0" Text="需审核" /></ez:BaseRadioButtonGroup>
			提问：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup5" runat="server" ColumnName="AskConfirm" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton9" runat="server" GroupName="AskConfirm" ControlValue="3" Text="直接通过" /><ez:BaseRadioButton ID="BaseRadioButton10" runat="server" GroupName="AskConfirm" ControlValue="1" Text="需审核" /></ez:BaseRadioButtonGroup>
			回答：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup6" runat="server" ColumnName="AnswerConfirm" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton11" runat="server" GroupName="AnswerConfirm" ControlValue="3" Text="直接通过" /><ez:BaseRadioButton ID="BaseRadioButton12" runat="server" GroupName="AnswerConfirm" ControlValue="1" Text="需审核" /></ez:BaseRadioButtonGroup>
			会员注册：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup7" runat="server" ColumnName="CommonMemberConfirm" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton13" runat="server" GroupName="CommonMemberConfirm" ControlValue="1" Text="直接通过并登录" /><ez:BaseRadioButton ID="BaseRadioButton14" runat="server" GroupName="CommonMemberConfirm" ControlValue="0" Text="需审核" /></ez:BaseRadioButtonGroup>
			企业招聘：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup8" runat="server" ColumnName="ProductJob" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton15" runat="server" GroupName="ProductJob" ControlValue="1" Text="直接通过" /><ez:BaseRadioButton ID="BaseRadioButton16" runat="server" GroupName="ProductJob" ControlValue="0" Text="需审核" /></ez:BaseRadioButtonGroup>
			个人求职：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup9" runat="server" ColumnName="PersonalJob" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton17" runat="server" GroupName="PersonalJob" ControlValue="1" Text="直接通过" /><ez:BaseRadioButton ID="BaseRadioButton18" runat="server" GroupName="PersonalJob" ControlValue="0" Text="需审核" /></ez:BaseRadioButtonGroup>
			报价：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup10" runat="server" ColumnName="Quotation" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton19" runat="server" GroupName="Quotation" ControlValue="1" Text="所有会员" /><ez:BaseRadioButton ID="BaseRadioButton20" runat="server" GroupName="Quotation" ControlValue="0" Text="仅VIP会员" /></ez:BaseRadioButtonGroup>
			供应询价：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup11" runat="server" ColumnName="SellMessge" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton21" runat="server" GroupName="SellMessge" ControlValue="0" Text="所有人" /><ez:BaseRadioButton ID="BaseRadioButton22" runat="server" GroupName="SellMessge" ControlValue="1" Text="登录会员" /></ez:BaseRadioButtonGroup>
			求购电话：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup12" runat="server" ColumnName="BuyTel" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton23" runat="server" GroupName="BuyTel" ControlValue="0" Text="所有会员" /><ez:BaseRadioButton ID="BaseRadioButton24" runat="server" GroupName="BuyTel" ControlValue="2" Text="仅VIP会员" /></ez:BaseRadioButtonGroup>
			二级域名后缀：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="TwoBack" /><br />
			禁止注册的用户名（用|分隔）：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="hiddenUser" Columns="80" /><br />
			过滤的敏感字符（用|分隔）：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="SqlHidden" Columns="80" /><br />
			<ez:BaseTextBox ID="BaseTextBox4" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox5" runat="server" Visible="false" /><ez:BaseTextBox ID="BaseTextBox6" runat="server" Visible="false" />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
