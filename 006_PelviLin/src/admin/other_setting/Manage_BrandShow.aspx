<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.other_setting.Manage_BrandShow" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>品牌展示</title></head>
<body>
	<form id="form1" runat="server">
		<h3>品牌展示 <a href="Add_BrandShow.aspx">添加</a></h3>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:BoundColumn DataField="CompanyId" HeaderText="编号" />
				<asp:TemplateColumn HeaderText="图片"><ItemTemplate><asp:Label ID="Label2" runat="server" /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "ImageName") %>' /><asp:Label ID="Label1" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyUrl") %>' /><asp:Label ID="Label7" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyId") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="公司"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="ClassSort" HeaderText="排序" />
				<asp:TemplateColumn HeaderText="修改"><ItemTemplate><asp:HyperLink ID="HyperLink2" runat="server" Text="修改" /></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn CommandName="DeleteR" Text="删除" />
			</Columns>
		</ez:EzBaseDataGrid>
	</form>
</body>
</html>
