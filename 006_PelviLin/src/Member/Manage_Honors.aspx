<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Manage_Honors" %>
<html>
<head id="Head1" runat="server">
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>管理荣誉证书</title>
	<script type="text/javascript">function Change(s) { }</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>管理荣誉证书（共<asp:Label ID="Label6" runat="server" />个）</h3>
		<asp:HyperLink ID="HyperLink2" runat="server" /> <asp:HyperLink ID="HyperLink3" runat="server" /> <asp:HyperLink ID="HyperLink4" runat="server" /> <a href="Add_Honors.aspx">添加证书</a>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate" OnItemCommand="EzBaseDataGrid1_ItemCommand">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label5" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "HonorId") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="HonorId" HeaderText="编号" />
				<asp:BoundColumn DataField="HonorName" HeaderText="证书名称" />
				<asp:TemplateColumn HeaderText="添加日期"><ItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "AddDate") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="修改"><ItemTemplate><asp:HyperLink ID="HyperLink5" runat="server" Target="_blank" Text="修改" /></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn Text="删除" CommandName="DeleteR" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton3" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除选中的证书？');" />
	</form>
</body>
</html>
