<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.other_setting.Comment_Manage" %>
<html>
<head id="head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>评论管理</title></head>
<body>
	<form id="form1" runat="server">
		<h3>评论管理</h3>
		<asp:Panel ID="Panel1" runat="server"><asp:Label ID="Label6" runat="server" Text="评论内容：" /><asp:TextBox ID="TextBox1" runat="server" /> <q:SaveButton ID="SaveButton3" runat="server" Text="搜索" OnClick="SaveButton3_Click" /></asp:Panel>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label2" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "Id") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="ObjectName" HeaderText="评论对象" />
				<asp:BoundColumn DataField="Username" HeaderText="用户" />
				<asp:BoundColumn DataField="SayContent" HeaderText="内容" />
				<asp:BoundColumn DataField="AddDate" HeaderText="时间" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton2" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除？');" />
	</form>
</body>
</html>
