<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Manage_KeyWordCompany" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>当前竞价</title></head>
<body>
	<form id="form1" runat="server">
		<h3>当前竞价</h3>
		<asp:Panel ID="Panel1" runat="server">
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:BoundColumn DataField="ClassId" HeaderText="类别" />
				<asp:BoundColumn DataField="Id" HeaderText="编号" />
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label9" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "Id") %>' /><asp:Label ID="Label6" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "WareId") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "WareStyle") %>' /><asp:Label ID="Label8" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "AddPrice") %>' /><asp:Label ID="Label11" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "IsTop") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="会员"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyName") %>' />（<asp:Label ID="Label7" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "UserName") %>' />）</ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="产品"><ItemTemplate><asp:HyperLink ID="HyperLink2" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "WareTitle") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="关键字"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "KeyWord") %></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="出价"><ItemTemplate><asp:Label ID="Label4" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "ShowPrice") %>' />元 <asp:Label ID="Label2" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="排名"><ItemTemplate><asp:Label ID="Label5" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "PriceOrder") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="申请日期"><ItemTemplate><asp:Label ID="Label10" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "RequsetDate") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="状态"><ItemTemplate><asp:Label ID="Label12" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "State") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn CommandName="Select" Text="处理" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton1" runat="server" Text="审核通过" OnClick="MoreCheckEvent" /> <q:MyButton ID="MyButton2" runat="server" Text="设为失效" OnClick="MoreCheckEvent2" /> <q:MyButton ID="MyButton3" runat="server" Text="删除" OnClick="MoreDeleteEvent" />
		</asp:Panel>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_ShowBidding">
			<ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" />
			会员：<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="CompanyName" ColumnIsShow="true" /><br />
			产品编号：<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="WareId" ColumnType="NumberType" /><br />
			出价：<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="ShowPrice" ColumnType="NumberType" />元　排名：<ez:BaseLabel ID="BaseLabel5" runat="server" ColumnName="PriceOrder" ColumnIsShow="true" /><br />
			置顶位置：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="IsTop" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="IsTop" ControlValue="5" Text="置顶1" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="IsTop" ControlValue="4" Text="置顶2" /><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="IsTop" ControlValue="3" Text="置顶3" /><ez:BaseRadioButton ID="BaseRadioButton4" runat="server" GroupName="IsTop" ControlValue="2" Text="置顶4" /><ez:BaseRadioButton ID="BaseRadioButton7" runat="server" GroupName="IsTop" ControlValue="1" Text="置顶5" /></ez:BaseRadioButtonGroup>
			状态：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup3" runat="server" ColumnName="State" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton8" runat="server" GroupName="State" ControlValue="1" Text="申请中" /><ez:BaseRadioButton ID="BaseRadioButton9" runat="server" GroupName="State" ControlValue="2" Text="通过审核" /><ez:BaseRadioButton ID="BaseRadioButton10" runat="server" GroupName="State" ControlValue="3" Text="失效" /></ez:BaseRadioButtonGroup>
			展示期：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ReadOnly="true" /> 至 <ez:BaseTextBox ID="BaseTextBox2" runat="server" ReadOnly="true" /><br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
			<asp:ImageButton ID="ImageButton2" runat="server" AlternateText="关闭" OnClick="ImageButton2_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
