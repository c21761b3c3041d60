<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Add_MemberSeo" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>商铺优化设置</title></head>
<body>
	<form id="form1" runat="server">
		<h3>商铺优化设置</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_MemberSeo">
			标题附加字：<ez:MuliteTextBox ID="MuliteTextBox1" runat="server" TextMode="MultiLine" Columns="60" Rows="2" /><br />
			关键字：<ez:MuliteTextBox ID="MuliteTextBox2" runat="server" TextMode="MultiLine" Columns="60" Rows="3" /><br />
			描述：<ez:MuliteTextBox ID="MuliteTextBox3" runat="server" TextMode="MultiLine" Columns="60" Rows="4" /><br />
			<asp:TextBox ID="TextBox1" runat="server" Visible="false" />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
