<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.other_setting.LookJob_Manage" %>
<html>
<head id="head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>求职管理</title></head>
<body>
	<form id="form1" runat="server">
		<h3>求职管理 <asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="LookJob_Manage.aspx?State=1" Text="待审" /> <asp:HyperLink ID="HyperLink5" runat="server" NavigateUrl="LookJob_Manage.aspx?State=2" Text="未通过" /> <asp:HyperLink ID="HyperLink6" runat="server" NavigateUrl="LookJob_Manage.aspx?State=3" Text="通过" /> <asp:HyperLink ID="HyperLink7" runat="server" NavigateUrl="LookJob_Manage.aspx?State=4" Text="推荐" /></h3>
		<asp:Panel ID="Panel1" runat="server"><asp:Label ID="Label6" runat="server" Text="求职岗位：" /><asp:TextBox ID="TextBox1" runat="server" /> <q:SaveButton ID="SaveButton3" runat="server" Text="搜索" OnClick="SaveButton3_Click" /></asp:Panel>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label1" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "PersonId") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="姓名"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "RealName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="ForPost" HeaderText="求职岗位" />
				<asp:TemplateColumn HeaderText="状态"><ItemTemplate><asp:Label ID="Label9" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "State") %>' /></ItemTemplate></asp:TemplateColumn>
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton1" runat="server" Text="审核" OnClick="MoreCheckEvent" />
		<q:MyButton ID="MyButton3" runat="server" Text="推荐" OnClick="MoreReEvent" />
		<q:MyButton ID="MyButton2" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除？');" />
	</form>
</body>
</html>
