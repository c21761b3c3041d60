<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Base_Setting" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>网站基本设置</title></head>
<body>
	<form id="form1" runat="server">
		<h3>网站基本设置</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_BaseInfor">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" />
			网站名称：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="Name" /><br />
			网站地址：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="Url" /><br />
			管理员信箱：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="Email" /><br />
			高级会员名称：<ez:BaseTextBox ID="BaseTextBox5" runat="server" ColumnName="st" /><br />
			客服电话：<ez:BaseTextBox ID="BaseTextBox6" runat="server" ColumnName="er" /><br />
			热门搜索（用|分隔）：<ez:BaseTextBox ID="BaseTextBox7" runat="server" ColumnName="HotSearch" Columns="60" /><br />
			页脚：<ez:MuliteTextBox ID="MuliteTextBox1" runat="server" ColumnName="PageFooter" TextMode="MultiLine" Columns="60" Rows="4" /><br />
			会员注册协议：<ez:MuliteTextBox ID="MuliteTextBox2" runat="server" ColumnName="AdContent" TextMode="MultiLine" Columns="60" Rows="8" /><br />
			关闭网站：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="IsClose" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="IsClose" ControlValue="1" Text="是" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="IsClose" ControlValue="0" Text="否" /></ez:BaseRadioButtonGroup>
			关闭原因：<ez:MuliteTextBox ID="MuliteTextBox5" runat="server" ColumnName="CloseReason" TextMode="MultiLine" Columns="60" Rows="3" /><br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
