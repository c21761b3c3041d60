<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.news_manage.Show_Manage" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>展会管理</title></head>
<body>
	<form id="form1" runat="server">
		<h3>展会管理 <a href="Add_Show.aspx">添加展会</a></h3>
		<asp:LinkButton ID="LinkButton8" runat="server" Text="全部" OnClick="LinkButton8_Click" /> <asp:LinkButton ID="LinkButton2" runat="server" Text="待审核" OnClick="LinkButton2_Click" /> <asp:LinkButton ID="LinkButton3" runat="server" Text="已审核" OnClick="LinkButton3_Click" /> <asp:LinkButton ID="LinkButton4" runat="server" Text="推荐" OnClick="LinkButton4_Click" /> <asp:LinkButton ID="LinkButton5" runat="server" Text="未通过" OnClick="LinkButton5_Click" />
		<asp:Panel ID="Panel1" runat="server"><asp:Label ID="Label6" runat="server" Text="展会名称：" /><asp:TextBox ID="TextBox1" runat="server" /> <q:SaveButton ID="SaveButton3" runat="server" Text="搜索" OnClick="SaveButton3_Click" /></asp:Panel>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:BoundColumn DataField="ShowId" HeaderText="编号" />
				<asp:TemplateColumn HeaderText="展会名称"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label2" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "ShowId") %>' /><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" NavigateUrl='<%# "/expo/Expo_View.aspx?ShowId=" + DataBinder.Eval(Container.DataItem, "ShowId") %>' Text='<%# DataBinder.Eval(Container.DataItem, "ShowName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="开幕日期"><ItemTemplate><asp:Label ID="label1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "BeginDate") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="状态"><ItemTemplate><asp:Label ID="Label7" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "State") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="修改"><ItemTemplate><asp:HyperLink ID="HyperLink2" runat="server" Target="_blank" Text="修改" /></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn CommandName="ManageR" Text="管理" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton1" runat="server" Text="审核" OnClick="MoreCheckEvent" />
		<q:MyButton ID="MyButton2" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除？');" />
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_ShowInfor">
			<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="ShowId" ColumnType="NumberType" style="display:none" />
			<ez:BaseLabel ID="BaseLabel1" runat="server" /> <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="关闭" ImageUrl="/Images/nopic3.gif" Width="16" Height="16" OnClick="ImageButton2_Click" /><br />
			状态：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="State" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="State" ControlValue="1" Text="审核中" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="State" ControlValue="2" Text="未通过审核" /><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="State" ControlValue="3" Text="通过审核" /><ez:BaseRadioButton ID="BaseRadioButton4" runat="server" GroupName="State" ControlValue="4" Text="推荐" /></ez:BaseRadioButtonGroup>
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
