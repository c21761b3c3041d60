<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.news_manage.Add_NewsClass" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>新闻分类</title>
	<script type="text/javascript">
	function GetTitle()
	{
		var a = window.event ? (window.event.target || window.event.srcElement) : null;
		if (a && a.tagName == "A") { document.getElementById("BaseTextBox2").value = a.id; document.getElementById("BaseTextBox6").value = a.innerHTML; }
	}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>新闻分类：<asp:Label ID="Label1" runat="server" /></h3>
		<ie:TreeView ID="TreeView1" runat="server" />
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" OnItemCommand="EzBaseDataGrid1_ItemCommand">
			<Columns>
				<asp:BoundColumn DataField="Id" HeaderText="编号" />
				<asp:BoundColumn DataField="ParentID" HeaderText="上级" />
				<asp:BoundColumn DataField="Name" HeaderText="名称" />
				<asp:TemplateColumn HeaderText="新名称"><ItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Name") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:TextBox ID="TextBox2" runat="server" Width="40" /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="下级"><ItemTemplate><asp:HyperLink ID="HyperLink2" runat="server" Text="下级分类" NavigateUrl='<%# "Add_NewsClass.aspx?ParentId=" + DataBinder.Eval(Container.DataItem, "Id") %>' /> <a href='Add_NewsClass.aspx?ParentId=<%# DataBinder.Eval(Container.DataItem, "Id") %>'>添加下级</a></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn CommandName="UpdateR" Text="修改" />
				<asp:ButtonColumn CommandName="MoveR" Text="移动" />
				<asp:ButtonColumn CommandName="DeleteR" Text="删除" />
			</Columns>
		</ez:EzBaseDataGrid>
		<asp:Panel ID="Panel1" runat="server" Visible="false">
			把 <asp:Literal ID="Literal1" runat="server" />（<asp:Literal ID="Literal2" runat="server" />）移动到（点击上面的分类）：<ez:BaseTextBox ID="BaseTextBox6" runat="server" ReadOnly="true" /><ez:BaseTextBox ID="BaseTextBox2" runat="server" style="display:none" />
			<q:SaveButton ID="SaveButton3" runat="server" Text="确定" OnClick="SaveButton3_Click" /> <q:SaveButton ID="SaveButton4" runat="server" Text="取消" OnClick="SaveButton4_Click" />
		</asp:Panel>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_NewsClass">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" />
			上级分类：<ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="ParentID" ColumnType="NumberType" /><br />
			分类名称：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="Name" /><br />
			排序：<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="ClassSort" ColumnType="NumberType" /><br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="添加" OnClick="SaveButton1_Click" />
			<q:SaveButton ID="SaveButton2" runat="server" Text="返回上级" OnClick="SaveButton2_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
