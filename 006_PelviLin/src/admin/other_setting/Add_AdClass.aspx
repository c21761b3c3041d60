<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.other_setting.Add_AdClass" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>广告分类</title></head>
<body>
	<form id="form1" runat="server">
		<h3>广告分类</h3>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:BoundColumn DataField="Id" HeaderText="编号" />
				<asp:BoundColumn DataField="ClassSort" HeaderText="排序" />
				<asp:TemplateColumn HeaderText="名称"><ItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Name") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="调整排序"><ItemTemplate><ez:BaseDropDownList ID="BaseDropDownList1" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn CommandName="UpdateR" Text="修改" />
				<asp:ButtonColumn CommandName="DeleteR" Text="删除" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_AdClass">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" />
			类别名称：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="Name" />
			排序：<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="ClassSort" ColumnType="NumberType" />
			<q:SaveButton ID="SaveButton1" runat="server" Text="添加" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
