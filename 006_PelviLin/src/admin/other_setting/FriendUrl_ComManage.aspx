<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.other_setting.FriendUrl_ComManage" %>
<html>
<head id="head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>会员友情链接</title></head>
<body>
	<form id="form1" runat="server">
		<h3>会员友情链接 <asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="FriendUrl_ComManage.aspx?IsChecked=0" Text="未审核" /> <asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="FriendUrl_ComManage.aspx?IsChecked=1" Text="已审核" /></h3>
		<asp:Panel ID="Panel1" runat="server"><asp:Label ID="Label6" runat="server" Text="网站名称：" /><asp:TextBox ID="TextBox1" runat="server" /> <q:SaveButton ID="SaveButton3" runat="server" Text="搜索" OnClick="SaveButton3_Click" /></asp:Panel>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "FriendId") %>' /><asp:Label ID="Label2" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "FriendUrl") %>' /><asp:Label ID="Label4" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "UserName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="网站"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "FriendName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="会员"><ItemTemplate><asp:HyperLink ID="HyperLink2" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="审核"><ItemTemplate><asp:Label ID="Label5" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "IsChecked") %>' /></ItemTemplate></asp:TemplateColumn>
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton1" runat="server" Text="审核" OnClick="MoreCheckEvent" />
		<q:MyButton ID="MyButton2" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除？');" />
	</form>
</body>
</html>
