<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.other_setting.Add_AdPosition" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>广告位置</title></head>
<body>
	<form id="form1" runat="server">
		<h3>广告位置</h3>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:BoundColumn DataField="PositionID" HeaderText="编号" />
				<asp:TemplateColumn HeaderText="栏目"><ItemTemplate><asp:Label ID="label1" runat="server" /><asp:Label ID="Label4" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "AdClassID") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="AdPosition" HeaderText="位置" />
				<asp:BoundColumn DataField="Width" HeaderText="宽" />
				<asp:BoundColumn DataField="High" HeaderText="高" />
				<asp:ButtonColumn CommandName="ManageR" Text="修改" />
				<asp:ButtonColumn CommandName="Code" Text="调用代码" />
				<asp:ButtonColumn CommandName="DeleteR" Text="删除" />
			</Columns>
		</ez:EzBaseDataGrid>
		<asp:TextBox ID="TextBox1" runat="server" Width="500" /><br />
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_AdPosition">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="PositionID" ColumnType="NumberType" Visible="false" />
			栏目：<ez:BaseDropDownList ID="BaseDropDownList1" runat="server" ColumnName="AdClassID" ColumnType="NumberType" />
			位置名称：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="AdPosition" />
			宽：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="Width" ColumnType="NumberType" Width="50" />
			高：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="High" ColumnType="NumberType" Width="50" />
			<ez:BaseTextBox ID="BaseTextBox4" runat="server" Visible="false" /><ez:BaseDropDownList ID="BaseDropDownList2" runat="server" Visible="false" />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
