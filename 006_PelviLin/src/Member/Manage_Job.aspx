<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Manage_Job" %>
<html>
<head id="Head1" runat="server">
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>管理招聘信息</title>
	<script type="text/javascript">function Change(s) { }</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>管理招聘信息（共<asp:Label ID="Label6" runat="server" />条）</h3>
		<asp:HyperLink ID="HyperLink2" runat="server" /> <asp:HyperLink ID="HyperLink3" runat="server" /> <asp:HyperLink ID="HyperLink4" runat="server" /> <a href="Add_Job.aspx">发布招聘</a>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate" OnItemCommand="EzBaseDataGrid1_ItemCommand">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label5" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "JobID") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="JobID" HeaderText="编号" />
				<asp:TemplateColumn HeaderText="职位"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "JobTitle") %>' /><asp:Label ID="Label1" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "JobID") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="JobNum" HeaderText="人数" />
				<asp:TemplateColumn HeaderText="更新日期"><ItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "UpdateDate") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="修改"><ItemTemplate><asp:HyperLink ID="HyperLink5" runat="server" Target="_blank" Text="修改" /></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn Text="刷新" CommandName="RepeatR" />
				<asp:ButtonColumn Text="删除" CommandName="DeleteR" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton2" runat="server" Text="刷新" OnClick="MoreRepeatEvent" />
		<q:MyButton ID="MyButton3" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除选中的招聘信息？');" />
	</form>
</body>
</html>
