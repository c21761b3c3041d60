<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.member_manage.Member_Manage" %>
<html>
<head id="head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>会员管理</title></head>
<body>
	<form id="form1" runat="server">
		<h3>会员管理</h3>
		<asp:Panel ID="Panel1" runat="server">公司名称：<asp:TextBox ID="TextBox1" runat="server" /> <q:SaveButton ID="SaveButton3" runat="server" Text="搜索" OnClick="SaveButton3_Click" /> <asp:Label ID="Label6" runat="server" /></asp:Panel>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:BoundColumn DataField="UserId" HeaderText="编号" />
				<asp:BoundColumn DataField="UserName" HeaderText="用户名" />
				<asp:TemplateColumn HeaderText="公司名称"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyName") %>' /><asp:Label ID="Label2" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "MemberType") %>' /><asp:Label ID="Label7" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "UserName") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "UserId") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="状态"><ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "State") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="开始日期"><ItemTemplate><asp:Label ID="Label4" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "BeginDate") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="到期日期"><ItemTemplate><asp:Label ID="Label5" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "EndDate") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="资料"><ItemTemplate><asp:HyperLink ID="HyperLink2" runat="server" Target="_blank" Text="修改资料" /></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn CommandName="ManageR" Text="管理" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton1" runat="server" Text="审核" OnClick="MoreCheckEvent" />
		<q:MyButton ID="MyButton2" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除选中的会员及其全部信息？');" />
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_CompanyUser">
			<ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="UserId" ColumnType="NumberType" />
			<ez:BaseLabel ID="BaseLabel1" runat="server" />
			<asp:ImageButton ID="ImageButton2" runat="server" AlternateText="关闭" ImageUrl="/Images/nopic3.gif" Width="16" Height="16" OnClick="ImageButton2_Click" /><br />
			会员级别：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="MemberType" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="MemberType" ControlValue="1" Text="普通会员" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="MemberType" ControlValue="2" Text="VIP会员" /><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="MemberType" ControlValue="0" Text="VIP申请中" /></ez:BaseRadioButtonGroup><br />
			状态：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup2" runat="server" ColumnName="State" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton4" runat="server" GroupName="State" ControlValue="1" Text="审核中" /><ez:BaseRadioButton ID="BaseRadioButton5" runat="server" GroupName="State" ControlValue="2" Text="未通过审核" /><ez:BaseRadioButton ID="BaseRadioButton6" runat="server" GroupName="State" ControlValue="3" Text="通过审核" /><ez:BaseRadioButton ID="BaseRadioButton8" runat="server" GroupName="State" ControlValue="4" Text="推荐" /></ez:BaseRadioButtonGroup><br />
			置顶：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup3" runat="server" ColumnName="IsTop" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton9" runat="server" GroupName="IsTop" ControlValue="0" Text="否" /><ez:BaseRadioButton ID="BaseRadioButton10" runat="server" GroupName="IsTop" ControlValue="1" Text="是" /></ez:BaseRadioButtonGroup><br />
			开始日期：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="BeginDate" ColumnType="DateTimeType" /> 到期日期：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="EndDate" ColumnType="DateTimeType" /><br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
			<q:SaveButton ID="SaveButton2" runat="server" Text="重置密码" OnClick="SaveButton2_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
