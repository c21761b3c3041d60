<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Manage_MyAnswer" %>
<html>
<head id="Head1" runat="server">
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>我的回答</title>
	<script type="text/javascript">function Change(s) { }</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>我的回答</h3>
		<asp:HyperLink ID="HyperLink2" runat="server" /> <asp:HyperLink ID="HyperLink3" runat="server" /> <asp:HyperLink ID="HyperLink4" runat="server" />
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnSelectedIndexChanged="EzBaseDataGrid1_SelectedIndexChanged">
			<Columns>
				<asp:BoundColumn DataField="IsOk" HeaderText="采纳" />
				<asp:BoundColumn DataField="AskId" HeaderText="编号" />
				<asp:TemplateColumn HeaderText="状态"><ItemTemplate><asp:Literal ID="Literal3" runat="server" /><asp:Literal ID="Literal5" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "AskId") %>' /><asp:Literal ID="Literal6" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "IsResolved") %>' /><asp:Literal ID="Literal7" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "AnswerId") %>' /><asp:Literal ID="Literal8" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "State") %>' /><asp:Literal ID="Literal9" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "SubDate") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="标题"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "AskTitle") %>' /> <asp:Literal ID="Literal1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Add_Cents") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="回答数"><ItemTemplate><asp:Literal ID="Literal2" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="时间"><ItemTemplate><asp:Literal ID="Literal4" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "AddDate") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn Text="删除" CommandName="DeleteR" />
			</Columns>
		</ez:EzBaseDataGrid>
	</form>
</body>
</html>
