<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.other_setting.Add_FriendUrl" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>添加友情链接</title></head>
<body>
	<form id="form1" runat="server">
		<h3>添加友情链接</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_FriendUrl">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="FriendId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="FriendClass" ColumnType="NumberType" Text="1" Visible="false" />
			网站名称：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="FriendName" /><br />
			网址：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="FriendUrl" Text="http://" Width="300" /><br />
			Logo地址：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="ImageURL" Width="300" /><br />
			说明：<ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="remark" Width="300" /><br />
			链接类型：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="FriendType" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="FriendType" ControlValue="1" Text="文字" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="FriendType" ControlValue="2" Text="Logo" /></ez:BaseRadioButtonGroup><br />
			审核：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup2" runat="server" ColumnName="IsChecked" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="IsChecked" ControlValue="1" Text="已审核" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton4" runat="server" GroupName="IsChecked" ControlValue="0" Text="未审核" /></ez:BaseRadioButtonGroup><br />
			首页显示：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup3" runat="server" ColumnName="IndexShow" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton5" runat="server" GroupName="IndexShow" ControlValue="1" Text="是" /><ez:BaseRadioButton ID="BaseRadioButton6" runat="server" GroupName="IndexShow" ControlValue="0" Text="否" Checked="true" /></ez:BaseRadioButtonGroup><br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="提交" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
