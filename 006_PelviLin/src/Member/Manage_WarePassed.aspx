<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Manage_WarePassed" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>管理商机信息</title>
	<script type="text/javascript">function Change(s) { }</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>管理商机信息（有效<asp:Label ID="Label6" runat="server" />条）</h3>
		<asp:HyperLink ID="HyperLink2" runat="server" /> <asp:HyperLink ID="HyperLink3" runat="server" /> <asp:HyperLink ID="HyperLink4" runat="server" /> <asp:HyperLink ID="HyperLink5" runat="server" /> <a href="Ware_ClassSelect.aspx">发布信息</a><br />
		<ez:BaseDropDownList ID="BaseDropDownList1" runat="server"><asp:ListItem>所有信息</asp:ListItem><asp:ListItem>供应</asp:ListItem><asp:ListItem>求购</asp:ListItem><asp:ListItem>代理</asp:ListItem><asp:ListItem>合作</asp:ListItem><asp:ListItem>加工</asp:ListItem><asp:ListItem>服务</asp:ListItem></ez:BaseDropDownList>
		关键字：<ez:BaseTextBox ID="BaseTextBox2" runat="server" /> <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate" OnItemCommand="EzBaseDataGrid1_ItemCommand">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label5" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "WareId") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "ImageName1") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="WareId" HeaderText="编号" />
				<asp:TemplateColumn HeaderText="图片"><ItemTemplate><asp:Label ID="Label4" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="类型"><ItemTemplate><asp:Label ID="label1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "WareStyle") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="标题"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "WareTitle") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="截止日期"><ItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "EndDate") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="修改"><ItemTemplate><asp:HyperLink ID="HyperLink6" runat="server" Target="_blank" Text="修改" /></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn Text="刷新" CommandName="RepeatR" />
				<asp:ButtonColumn Text="删除" CommandName="DeleteR" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton2" runat="server" Text="刷新并延期" OnClick="MoreRepeatEvent" />
		<q:MyButton ID="MyButton3" runat="server" Text="设为过期" OnClick="GoOldEvent" />
		<q:MyButton ID="MyButton4" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除选中的信息？');" />
	</form>
</body>
</html>
