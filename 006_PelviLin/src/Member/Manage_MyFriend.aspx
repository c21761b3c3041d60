<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Manage_MyFriend" %>
<html>
<head id="Head1" runat="server">
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>我的商友</title>
	<script type="text/javascript">function Change(s) { }</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>我的商友（共<asp:Label ID="Label6" runat="server" />位）</h3>
		<asp:HyperLink ID="HyperLink2" runat="server" /> <asp:HyperLink ID="HyperLink3" runat="server" /> <asp:HyperLink ID="HyperLink4" runat="server" /> <asp:HyperLink ID="HyperLink5" runat="server" /> <a href="Add_Friend.aspx">添加商友</a>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate" OnItemCommand="EzBaseDataGrid1_ItemCommand">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label5" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "FriendID") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="FriendID" HeaderText="编号" />
				<asp:TemplateColumn HeaderText="公司"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyName") %>' /><asp:Label ID="Label1" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "ForUserId") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="RealName" HeaderText="姓名" />
				<asp:BoundColumn DataField="UserName" HeaderText="用户名" />
				<asp:ButtonColumn Text="修改" CommandName="MessageR" />
				<asp:ButtonColumn Text="删除" CommandName="DeleteR" />
			</Columns>
		</ez:EzBaseDataGrid>
		<ez:BaseDropDownList ID="BaseDropDownList1" runat="server"><asp:ListItem Value="1">商界好友</asp:ListItem><asp:ListItem Value="2">我的供应商</asp:ListItem><asp:ListItem Value="3">我的采购商</asp:ListItem><asp:ListItem Value="0">其他</asp:ListItem></ez:BaseDropDownList>
		<q:MyButton ID="MyButton2" runat="server" Text="移动到分组" OnClick="FriendClassMove" />
		<q:MyButton ID="MyButton3" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除选中的商友？');" />
	</form>
</body>
</html>
