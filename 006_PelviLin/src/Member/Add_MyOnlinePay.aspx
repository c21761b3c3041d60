<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Add_MyOnlinePay" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>在线支付</title>
	<script type="text/javascript">
	function SaveCheck()
	{
		var v = document.forms[0].BaseTextBox2.value;
		if (!/^\d+(\.\d{1,2})?$/.test(v) || parseFloat(v) <= 0) { alert("输入正确的支付金额！"); return false; }
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>在线支付</h3>
		<asp:Panel ID="Panel1" runat="server">
			请选择支付方式：<asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="Add_MyOnlinePay.aspx?PayId=1" Text="网银" /> <asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="Add_MyOnlinePay.aspx?PayId=2" Text="财付通" />
		</asp:Panel>
		<asp:Panel ID="Panel2" runat="server" Visible="false">
			会员：<asp:Literal ID="Literal1" runat="server" /> 支付方式：<asp:Literal ID="Literal4" runat="server" /><br />
			支付金额：<ez:BaseTextBox ID="BaseTextBox2" runat="server" Width="80" />元
			<q:SaveButton ID="SaveButton1" runat="server" Text="下一步" OnClick="SaveButton1_Click" />
		</asp:Panel>
		<asp:Panel ID="Panel3" runat="server" Visible="false">
			会员：<asp:Literal ID="Literal2" runat="server" /> 支付金额：<asp:Literal ID="Literal3" runat="server" />元<br />
			<q:SaveButton ID="SaveButton2" runat="server" Text="上一步" OnClick="SaveButton2_Click" />
			<q:SaveButton ID="SaveButton3" runat="server" Text="确认支付" OnClick="SaveButton3_Click" />
			<asp:Label ID="labErrmsg" runat="server" ForeColor="Red" />
		</asp:Panel>
	</form>
</body>
</html>
