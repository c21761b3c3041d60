<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Manage_ShowBidding" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>我的竞价</title></head>
<body>
	<form id="form1" runat="server">
		<h3>我的竞价</h3> <a href="Add_ShowBidding.aspx">参加竞价</a>
		<asp:Panel ID="Panel1" runat="server" Visible="false">
			关键词“<asp:Label ID="Label12" runat="server" />”的竞价排名：我的出价<asp:Label ID="Label4" runat="server" />元，排第<asp:Label ID="Label5" runat="server" />名
			<ez:EzBaseDataGrid ID="EzBaseDataGrid2" runat="server" AutoGenerateColumns="false">
				<Columns>
					<asp:TemplateColumn HeaderText="公司"><ItemTemplate><asp:HyperLink ID="HyperLink4" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyName") %>' /><asp:Label ID="Label6" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "UserName") %>' /></ItemTemplate></asp:TemplateColumn>
					<asp:BoundColumn DataField="ShowPrice" HeaderText="出价" />
					<asp:BoundColumn DataField="RequsetDate" HeaderText="竞价时间" />
				</Columns>
			</ez:EzBaseDataGrid>
		</asp:Panel>
		<asp:Panel ID="Panel2" runat="server" Visible="false">
			请选择要绑定到竞价关键词的产品：
			<ez:EzBaseDataGrid ID="EzBaseDataGrid3" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid3_PageNavigate" OnItemCommand="EzBaseDataGrid3_ItemCommand">
				<Columns>
					<asp:BoundColumn DataField="WareId" HeaderText="编号" />
					<asp:TemplateColumn HeaderText="图片"><ItemTemplate><asp:Label ID="Label7" runat="server" /><asp:Label ID="Label11" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "WareId") %>' /><asp:Label ID="Label8" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "ImageName1") %>' /><asp:Label ID="label9" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "WareStyle") %>' /></ItemTemplate></asp:TemplateColumn>
					<asp:TemplateColumn HeaderText="标题"><ItemTemplate><asp:HyperLink ID="HyperLink5" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "WareTitle") %>' /></ItemTemplate></asp:TemplateColumn>
					<asp:TemplateColumn HeaderText="截止日期"><ItemTemplate><asp:Label ID="Label10" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "EndDate") %>' /></ItemTemplate></asp:TemplateColumn>
					<asp:ButtonColumn Text="选择" CommandName="Select" />
				</Columns>
			</ez:EzBaseDataGrid>
			<q:SaveButton ID="SaveButton1" runat="server" Text="返回" OnClick="SaveButton1_Click" />
		</asp:Panel>
		<asp:Panel ID="Panel3" runat="server">
			<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate" OnItemCommand="EzBaseDataGrid1_ItemCommand">
				<Columns>
					<asp:BoundColumn DataField="Id" HeaderText="编号" />
					<asp:BoundColumn DataField="State" HeaderText="状态" />
					<asp:TemplateColumn HeaderText="关键词"><ItemTemplate><a href='Manage_ShowBidding.aspx?ClassId=<%# DataBinder.Eval(Container.DataItem, "ClassId") %>'><%# DataBinder.Eval(Container.DataItem, "KeyWord") %></a></ItemTemplate></asp:TemplateColumn>
					<asp:BoundColumn DataField="ShowPrice" HeaderText="出价" />
					<asp:BoundColumn DataField="PriceOrder" HeaderText="排名" />
					<asp:TemplateColumn HeaderText="绑定产品"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "WareTitle") %>' /><asp:Label ID="Label21" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "WareId") %>' /><asp:Label ID="Label22" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "WareStyle") %>' /> <asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl='<%# "Manage_ShowBidding.aspx?Id=" + DataBinder.Eval(Container.DataItem, "Id") %>' /></ItemTemplate></asp:TemplateColumn>
					<asp:TemplateColumn HeaderText="竞价时间"><ItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "RequsetDate") %>' /><asp:Label ID="Label3" runat="server" /></ItemTemplate></asp:TemplateColumn>
					<asp:ButtonColumn Text="删除" CommandName="delete" />
				</Columns>
			</ez:EzBaseDataGrid>
		</asp:Panel>
	</form>
</body>
</html>
