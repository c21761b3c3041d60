<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Add_WareClass" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>行业分类管理</title></head>
<body>
	<form id="form1" runat="server">
		<h3>行业分类管理</h3>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" OnItemCommand="EzBaseDataGrid1_ItemCommand">
			<Columns>
				<asp:BoundColumn DataField="WareClassId" HeaderText="编号" />
				<asp:BoundColumn DataField="ClassSort" HeaderText="排序" />
				<asp:TemplateColumn HeaderText="分类名称"><ItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Name") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="新排序"><ItemTemplate><ez:BaseDropDownList ID="BaseDropDownList1" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="显示"><ItemTemplate><ez:BaseDropDownList ID="BaseDropDownList2" runat="server"><asp:ListItem Value="1">显示</asp:ListItem><asp:ListItem Value="0">隐藏</asp:ListItem></ez:BaseDropDownList><asp:Label ID="Label1" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "WareClassId") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="下级"><ItemTemplate><asp:HyperLink ID="HyperLink2" runat="server" Text="下级分类" NavigateUrl='<%# "Add_WareClass.aspx?ParentId=" + DataBinder.Eval(Container.DataItem, "WareClassId") %>' /> <a href='Add_WareClass.aspx?ParentId=<%# DataBinder.Eval(Container.DataItem, "WareClassId") %>'>添加下级</a></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn CommandName="UpdateR" Text="修改" />
				<asp:ButtonColumn CommandName="UpdateR2" Text="保存显示" />
				<asp:ButtonColumn CommandName="DeleteR" Text="删除" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_WareClass">
			上级分类：<ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="ParentID" ColumnType="NumberType" /><ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="WareClassId" ColumnType="NumberType" /><br />
			分类名称：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="Name" /><br />
			排序：<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="ClassSort" ColumnType="NumberType" /><br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="添加" OnClick="SaveButton1_Click" />
			<q:SaveButton ID="SaveButton3" runat="server" Text="全部保存" OnClick="SaveButton3_Click" />
			<q:SaveButton ID="SaveButton2" runat="server" Text="返回上级" OnClick="SaveButton2_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
