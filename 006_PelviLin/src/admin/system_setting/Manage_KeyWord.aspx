<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Manage_KeyWord" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>竞价关键字</title></head>
<body>
	<form id="form1" runat="server">
		<h3>竞价关键字 <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="Add_KeyWord.aspx" Text="添加" /></h3>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:BoundColumn DataField="ClassId" HeaderText="类别编号" />
				<asp:BoundColumn DataField="KeyWord" HeaderText="关键字" />
				<asp:BoundColumn DataField="BasePrice" HeaderText="底价" />
				<asp:BoundColumn DataField="AddPrice" HeaderText="加价" />
				<asp:BoundColumn DataField="Price" HeaderText="一口价" />
				<asp:HyperLinkColumn DataNavigateUrlField="ClassId" DataNavigateUrlFormatString="Add_KeyWord.aspx?ClassId={0}" Target="_blank" Text="修改" />
				<asp:ButtonColumn CommandName="DeleteR" Text="删除" />
			</Columns>
		</ez:EzBaseDataGrid>
	</form>
</body>
</html>
