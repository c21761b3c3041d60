<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.other_setting.Template_Manage" %>
<html>
<head id="head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>模板管理</title></head>
<body>
	<form id="form1" runat="server">
		<h3>模板管理 <a href="Add_Template.aspx">添加模板</a></h3>
		<asp:Panel ID="Panel1" runat="server"><asp:Label ID="Label6" runat="server" Text="模板名称：" /><asp:TextBox ID="TextBox1" runat="server" /> <q:SaveButton ID="SaveButton3" runat="server" Text="搜索" OnClick="SaveButton3_Click" /></asp:Panel>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label7" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "TemplateId") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="预览"><ItemTemplate><asp:Label ID="Label2" runat="server" /><asp:Label ID="label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "TemplateImage") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="名称"><ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "TemplateName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="使用权限"><ItemTemplate><asp:Label ID="label4" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "UserRight") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="修改"><ItemTemplate><asp:HyperLink ID="HyperLink2" runat="server" Target="_blank" Text="修改" /></ItemTemplate></asp:TemplateColumn>
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton2" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除？');" />
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_Template" />
	</form>
</body>
</html>
