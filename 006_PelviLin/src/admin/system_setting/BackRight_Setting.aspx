<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.BackRight_Setting" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>会员权限设置</title></head>
<body>
	<form id="form1" runat="server">
		<h3>会员权限设置</h3>
		每项填写“普通会员,VIP会员”的数量，如 10,50
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_BackRight">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" />
			发布商机：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="Ware" /><br />
			发布招聘：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="Job" /><br />
			商友圈：<ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="MyCircle" /><br />
			留言：<ez:BaseTextBox ID="BaseTextBox5" runat="server" ColumnName="Message" /><br />
			资质证书：<ez:BaseTextBox ID="BaseTextBox6" runat="server" ColumnName="Credit" /><br />
			公司新闻：<ez:BaseTextBox ID="BaseTextBox7" runat="server" ColumnName="CompanyNews" /><br />
			竞价排名：<ez:BaseTextBox ID="BaseTextBox8" runat="server" ColumnName="PriceOrder" /><br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
