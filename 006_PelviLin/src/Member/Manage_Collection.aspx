<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Manage_Collection" %>
<html>
<head id="Head1" runat="server">
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>我的收藏</title>
	<script type="text/javascript">
	function Change(s) { }
	function DeleteAllCheck() { return confirm("确认删除选中的收藏？"); }
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>我的收藏（共<asp:Label ID="Label6" runat="server" />条）</h3>
		<asp:HyperLink ID="HyperLink2" runat="server" /> <asp:HyperLink ID="HyperLink3" runat="server" />
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label9" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "CollectId") %>' /><asp:Label ID="Label5" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "WareId") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "ImageName1") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="图片"><ItemTemplate><asp:Label ID="Label4" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="商机"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "WareTitle") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="地区"><ItemTemplate><asp:Label ID="Label2" runat="server" /> <asp:Label ID="Label8" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="联系"><ItemTemplate><asp:HyperLink ID="HyperLink4" runat="server" Target="_blank" /><asp:Label ID="Label1" runat="server" Visible="false" /></ItemTemplate></asp:TemplateColumn>
			</Columns>
		</ez:EzBaseDataGrid>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid2" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" Visible="false" OnPageNavigate="EzBaseDataGrid2_PageNavigate">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label7" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "CollectId") %>' /><asp:Label ID="Label5" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "ObjectId") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "LogoImageName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="标志"><ItemTemplate><asp:Label ID="Label4" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="公司"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="地区"><ItemTemplate><asp:Label ID="Label2" runat="server" /> <asp:Label ID="Label8" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="联系"><ItemTemplate><asp:HyperLink ID="HyperLink4" runat="server" Target="_blank" /><asp:Label ID="Label1" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "qq") %>' /></ItemTemplate></asp:TemplateColumn>
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton3" runat="server" Text="删除" OnClick="MoreDeleteEvent" />
	</form>
</body>
</html>
