<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.other_setting.Ad_Manage" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>广告管理</title></head>
<body>
	<form id="form1" runat="server">
		<h3>广告管理</h3>
		<a href="Add_Ad.aspx">添加广告</a> <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="Ad_Manage.aspx?Day=7" Text="即将到期" /> <asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="Ad_Manage.aspx?Old=1" Text="已过期" />
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:BoundColumn DataField="Id" HeaderText="编号" />
				<asp:BoundColumn DataField="AdClassName" HeaderText="栏目" />
				<asp:BoundColumn DataField="AdPosition" HeaderText="位置" />
				<asp:TemplateColumn HeaderText="类型"><ItemTemplate><asp:Label ID="label11" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "ImageType") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="点击"><ItemTemplate><asp:Label ID="label3" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "HitNum") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="截止日期"><ItemTemplate><asp:Label ID="label4" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "EndDate") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:HyperLinkColumn DataNavigateUrlField="Id" DataNavigateUrlFormatString="Add_Ad.aspx?Id={0}" Target="_blank" Text="修改" />
				<asp:ButtonColumn CommandName="DeleteR" Text="删除" />
			</Columns>
		</ez:EzBaseDataGrid>
	</form>
</body>
</html>
