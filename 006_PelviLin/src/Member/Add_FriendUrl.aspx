<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Add_FriendUrl" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>友情链接</title></head>
<body>
	<form id="form1" runat="server">
		<h3>友情链接</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_FriendUrl">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="FriendId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="UserId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="FriendClass" ColumnType="NumberType" Visible="false" Text="2" />
			网站名称：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="FriendName" /> 网址：<ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="FriendUrl" Text="http://" />
		</q:SystemPanel>
		<q:SaveButton ID="SaveButton1" runat="server" Text="添加" OnClick="SaveButton1_Click" />
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" OnItemCommand="EzBaseDataGrid1_ItemCommand">
			<Columns>
				<asp:BoundColumn DataField="FriendId" HeaderText="编号" />
				<asp:TemplateColumn HeaderText="网站名称"><ItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "FriendName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="网址"><ItemTemplate><asp:TextBox ID="TextBox2" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "FriendUrl") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn Text="修改" CommandName="UpdateR" />
				<asp:ButtonColumn Text="删除" CommandName="DeleteR" />
			</Columns>
		</ez:EzBaseDataGrid>
	</form>
</body>
</html>
