<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.other_setting.Manage_Ask" %>
<html>
<head id="head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>问题管理</title></head>
<body>
	<form id="form1" runat="server">
		<h3>问题管理 <asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="Manage_Ask.aspx?State=1" Text="待审" /> <asp:HyperLink ID="HyperLink5" runat="server" NavigateUrl="Manage_Ask.aspx?State=2" Text="未通过" /> <asp:HyperLink ID="HyperLink6" runat="server" NavigateUrl="Manage_Ask.aspx?State=3" Text="已审核" /> <asp:HyperLink ID="HyperLink7" runat="server" NavigateUrl="Manage_Ask.aspx?State=4" Text="推荐" /> <asp:HyperLink ID="HyperLink8" runat="server" NavigateUrl="Manage_Ask.aspx?IsResolved=1" Text="已解决" /></h3>
		<asp:Panel ID="Panel1" runat="server"><asp:Label ID="Label6" runat="server" Text="问题标题：" /><asp:TextBox ID="TextBox1" runat="server" /> <q:SaveButton ID="SaveButton3" runat="server" Text="搜索" OnClick="SaveButton3_Click" /></asp:Panel>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label1" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "AskId") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="问题"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "AskTitle") %>' /> <asp:Literal ID="Literal3" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "IsHot") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="提问者"><ItemTemplate><asp:HyperLink ID="HyperLink3" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyName") %>' /><asp:Literal ID="Literal2" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "UserName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="状态"><ItemTemplate><asp:Label ID="Label9" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "State") %>' /></ItemTemplate></asp:TemplateColumn>
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton1" runat="server" Text="审核" OnClick="MoreCheckEvent" />
		<q:MyButton ID="MyButton3" runat="server" Text="推荐" OnClick="MoreReEvent" />
		<q:MyButton ID="MyButton4" runat="server" Text="热点" OnClick="MoreHotEvent" />
		<q:MyButton ID="MyButton2" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除？');" />
	</form>
</body>
</html>
