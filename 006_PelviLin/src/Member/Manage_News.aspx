<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Manage_News" %>
<html>
<head id="Head1" runat="server">
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>管理公司新闻</title>
	<script type="text/javascript">
	function Change(s) { }
	function DeleteAllCheck() { return confirm("确认删除选中的新闻？"); }
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>管理公司新闻（共<asp:Label ID="Label6" runat="server" />条）</h3>
		<asp:HyperLink ID="HyperLink2" runat="server" /> <asp:HyperLink ID="HyperLink3" runat="server" /> <asp:HyperLink ID="HyperLink4" runat="server" /> <a href="Add_News.aspx">发布新闻</a> <a href="add_broadcast.aspx">网站公告</a><br />
		<ez:BaseDropDownList ID="BaseDropDownList1" runat="server" /> <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate" OnItemCommand="EzBaseDataGrid1_ItemCommand">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label5" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "NewsId") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "NewsImageName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="NewsId" HeaderText="编号" />
				<asp:TemplateColumn HeaderText="图片"><ItemTemplate><asp:Label ID="Label4" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="标题"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "NewsTitle") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="更新日期"><ItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "UpdateDate") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="修改"><ItemTemplate><asp:HyperLink ID="HyperLink5" runat="server" Target="_blank" Text="修改" /></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn Text="刷新" CommandName="RepeatR" />
				<asp:ButtonColumn Text="删除" CommandName="DeleteR" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton2" runat="server" Text="刷新" OnClick="MoreRepeatEvent" />
		<q:MyButton ID="MyButton3" runat="server" Text="删除" OnClick="MoreDeleteEvent" />
	</form>
</body>
</html>
