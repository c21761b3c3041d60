<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Add_News" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>发布公司新闻</title>
	<script type="text/javascript">
	function SaveCheck() { return typeof CheckRight != "function" || CheckRight() != false; }
	</script>
</head>
<body>
	<form id="form1" runat="server" enctype="multipart/form-data">
		<h3>发布公司新闻</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_NewsInfor">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="NewsId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="UserId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="NewsType" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="State" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel5" runat="server" ColumnName="UpdateDate" Visible="false" />
			<ez:BaseLabel ID="BaseLabel6" runat="server" ColumnName="NewsImageName" Visible="false" />
			<table>
				<tr><td>新闻标题：</td><td><ez:BaseTextBox ID="NewsTitle" runat="server" ColumnName="NewsTitle" Width="300" /></td></tr>
				<tr><td>新闻类别：</td><td><ez:BaseDropDownList ID="BaseDropDownList1" runat="server" ColumnName="NewsClassId" ColumnType="NumberType" /></td></tr>
				<tr><td>关键字：</td><td><ez:BaseTextBox ID="BaseTextBox7" runat="server" ColumnName="NewsKey" /></td></tr>
			</table>
		</q:SystemPanel>
		新闻内容：<fck:FCKeditor ID="FCKeditor1" runat="server" /><br />
		新闻图片：<asp:Image ID="Image1" runat="server" ImageUrl="/Images/nopic3.gif" /> <ez:BaseUploadFile ID="BaseUploadFile1" runat="server" /><br />
		允许的图片类型：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" Width="300" /><br />
		<q:SaveButton ID="SaveButton1" runat="server" Text="发布" OnClick="SaveButton1_Click" />
	</form>
</body>
</html>
