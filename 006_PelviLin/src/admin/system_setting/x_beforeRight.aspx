<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.BeforeRight_Setting" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>前台浏览权限</title></head>
<body>
	<form id="form1" runat="server">
		<h3>前台浏览权限</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_BeforeRight">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" />
			浏览商机：<ez:BaseDropDownList ID="BaseDropDownList3" runat="server" ColumnName="WareRight" ColumnType="NumberType"><asp:ListItem Value="0">所有人</asp:ListItem><asp:ListItem Value="1">会员</asp:ListItem><asp:ListItem Value="2">VIP会员</asp:ListItem></ez:BaseDropDownList><br />
			浏览公司：<ez:BaseDropDownList ID="BaseDropDownList5" runat="server" ColumnName="CompanyRight" ColumnType="NumberType"><asp:ListItem Value="0">所有人</asp:ListItem><asp:ListItem Value="1">会员</asp:ListItem><asp:ListItem Value="2">VIP会员</asp:ListItem></ez:BaseDropDownList><br />
			浏览留言：<ez:BaseDropDownList ID="BaseDropDownList6" runat="server" ColumnName="MessageRight" ColumnType="NumberType"><asp:ListItem Value="0">所有人</asp:ListItem><asp:ListItem Value="1">会员</asp:ListItem><asp:ListItem Value="2">VIP会员</asp:ListItem></ez:BaseDropDownList><br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
