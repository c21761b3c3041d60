<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_tool.Login_Record" %>
<html>
<head id="head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>登录日志</title></head>
<body>
	<form id="form1" runat="server">
		<h3>登录日志</h3>
		<asp:Panel ID="Panel1" runat="server"><asp:Label ID="Label6" runat="server" Text="管理员登录记录" /></asp:Panel>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label1" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "Id") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="user_Name" HeaderText="用户名" />
				<asp:BoundColumn DataField="login_date" HeaderText="登录时间" />
				<asp:BoundColumn DataField="login_ip" HeaderText="IP" />
				<asp:BoundColumn DataField="login_System" HeaderText="系统" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton2" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除？');" />
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_SysLogin_record" />
	</form>
</body>
</html>
