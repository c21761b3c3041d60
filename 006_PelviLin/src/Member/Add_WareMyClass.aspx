<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Add_WareMyClass" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>自定义产品分类</title>
	<script type="text/javascript">
	function SaveCheck() { return typeof CheckRight != "function" || CheckRight() != false; }
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>自定义产品分类</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_WareMyClass">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="MyClassId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="UserId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="ClassSort" ColumnType="NumberType" Visible="false" />
			分类名称：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="MyClassName" />
		</q:SystemPanel>
		<q:SaveButton ID="SaveButton1" runat="server" Text="添加" OnClick="SaveButton1_Click" />
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" OnItemCommand="EzBaseDataGrid1_ItemCommand">
			<Columns>
				<asp:BoundColumn DataField="MyClassId" HeaderText="编号" />
				<asp:BoundColumn DataField="ClassSort" HeaderText="排序" />
				<asp:TemplateColumn HeaderText="分类名称"><ItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "MyClassName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="新排序"><ItemTemplate><ez:BaseDropDownList ID="BaseDropDownList1" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn Text="修改" CommandName="UpdateR" />
				<asp:ButtonColumn Text="删除" CommandName="DeleteR" />
			</Columns>
		</ez:EzBaseDataGrid>
	</form>
</body>
</html>
