<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Manage_Footer" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>页脚信息管理</title></head>
<body>
	<form id="form1" runat="server">
		<h3>页脚信息管理</h3>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" OnItemCommand="EzBaseDataGrid1_ItemCommand">
			<Columns>
				<asp:BoundColumn DataField="Id" HeaderText="编号" />
				<asp:BoundColumn DataField="ClassSort" HeaderText="排序" />
				<asp:TemplateColumn HeaderText="名称"><ItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Name") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="新排序"><ItemTemplate><ez:BaseDropDownList ID="BaseDropDownList1" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:HyperLinkColumn DataNavigateUrlField="Id" DataNavigateUrlFormatString="Manage_Footer.aspx?Id={0}" Text="编辑内容" />
				<asp:ButtonColumn CommandName="UpdateR" Text="修改" />
				<asp:ButtonColumn CommandName="DeleteR" Text="删除" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_AboutUs">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" /><ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="Content" Visible="false" />
			名称：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="Name" /><br />
			排序：<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="ClassSort" ColumnType="NumberType" /><br />
			内容：<fck:FCKeditor ID="FCKeditor1" runat="server" /><br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
			<q:SaveButton ID="SaveButton2" runat="server" Text="清空" OnClick="SaveButton2_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
