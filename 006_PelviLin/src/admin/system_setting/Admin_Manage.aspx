<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Admin_Manage" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>管理员管理</title></head>
<body>
	<form id="form1" runat="server">
		<h3>管理员管理</h3>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" OnItemCommand="EzBaseDataGrid1_ItemCommand">
			<Columns>
				<asp:TemplateColumn HeaderText="用户名"><ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "UserName") %>' /><asp:Label ID="Label2" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "UserId") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="loginNum" HeaderText="登录次数" />
				<asp:ButtonColumn CommandName="UpdateR" Text="权限" />
				<asp:ButtonColumn CommandName="Change" Text="重置密码" />
				<asp:ButtonColumn CommandName="DeleteR" Text="删除" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_SysUser">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="UserId" ColumnType="NumberType" Visible="false" />
			用户名：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="UserName" /><br />
			密码：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="PassWord" TextMode="Password" /><br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="添加管理员" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
