<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Add_Broadcast" %>
<html>
<head id="Head1" runat="server">
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>网站公告</title>
	<script type="text/javascript">
	function SaveCheck() { return typeof CheckRight != "function" || CheckRight() != false; }
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>网站公告</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_NewsInfor">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="NewsId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="UserId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="NewsType" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="NewsTitle" Visible="false" />
			<ez:BaseLabel ID="BaseLabel5" runat="server" ColumnName="State" ColumnType="NumberType" Visible="false" />
			公告内容：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="Content" TextMode="MultiLine" Rows="5" Columns="60" />
		</q:SystemPanel>
		<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
	</form>
</body>
</html>
