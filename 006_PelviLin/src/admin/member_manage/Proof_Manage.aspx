<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.member_manage.Proof_Manage" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>资质认证审核</title></head>
<body>
	<form id="form1" runat="server">
		<h3>资质认证审核</h3>
		公司名称：<asp:TextBox ID="TextBox1" runat="server" /> <q:SaveButton ID="SaveButton3" runat="server" Text="搜索" OnClick="SaveButton3_Click" />
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label5" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "UserId") %>' /><asp:Label ID="Label7" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "UserName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="证书"><ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "ImageName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="公司"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="状态"><ItemTemplate><asp:Label ID="Label6" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "State") %>' /></ItemTemplate></asp:TemplateColumn>
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton1" runat="server" Text="审核" OnClick="MoreCheckEvent" />
		<q:MyButton ID="MyButton2" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除？');" />
	</form>
</body>
</html>
