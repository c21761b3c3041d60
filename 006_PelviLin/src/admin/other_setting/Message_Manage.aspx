<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.other_setting.Message_Manage" %>
<html>
<head id="head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>留言管理</title></head>
<body>
	<form id="form1" runat="server">
		<h3>留言管理 <asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="Message_Manage.aspx?MessageType=1" Text="询价" /> <asp:HyperLink ID="HyperLink5" runat="server" NavigateUrl="Message_Manage.aspx?MessageType=2" Text="报价" /> <asp:HyperLink ID="HyperLink6" runat="server" NavigateUrl="Message_Manage.aspx?MessageType=3" Text="站内" /></h3>
		<asp:Panel ID="Panel1" runat="server"><asp:Label ID="Label6" runat="server" Text="公司名称：" /><asp:TextBox ID="TextBox1" runat="server" /> <q:SaveButton ID="SaveButton3" runat="server" Text="搜索" OnClick="SaveButton3_Click" /></asp:Panel>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label1" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "MessageID") %>' /> <asp:Label ID="Label9" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "MessageType") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="留言"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "MessageTitle") %>' /> 来自 <asp:HyperLink ID="HyperLink2" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyName") %>' /><asp:Label ID="Label2" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "UserId") %>' /> 给 <asp:HyperLink ID="HyperLink3" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "ForCompanyName") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "ForUserId") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="MessageContent" HeaderText="内容" />
				<asp:BoundColumn DataField="CreateDate" HeaderText="时间" />
				<asp:ButtonColumn CommandName="Query" Text="查看" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton2" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除？');" />
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_Message" Visible="false">
			<asp:ImageButton ID="ImageButton2" runat="server" AlternateText="关闭" ImageUrl="/Images/nopic3.gif" Width="16" Height="16" OnClick="ImageButton2_Click" /><br />
			内容：<ez:MuliteLabel ID="MuliteLabel1" runat="server" /><br />
			时间：<ez:BaseLabel ID="BaseLabel1" runat="server" />
		</q:SystemPanel>
	</form>
</body>
</html>
