<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Admin_PassWord" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>修改密码</title>
	<script type="text/javascript">
	function SaveCheck()
	{
		var f = document.forms[0];
		if (typeof CheckRight == "function" && CheckRight() == false) return false;
		if (f.BaseTextBox2.value != f.BaseTextBox3.value) { alert("两次输入的新密码不一致！"); return false; }
		UserLoginM.UpdateSysPassword(f.BaseTextBox1.value, f.BaseTextBox2.value, function(r)
		{
			if (r.value == "") { alert("密码修改成功！"); f.reset(); } else alert(r.value || r.error);
		});
		return false;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>修改密码</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server">
			用户名：<asp:Label ID="Label1" runat="server" /><br />
			原密码：<ez:BaseTextBox ID="BaseTextBox1" runat="server" TextMode="Password" /><br />
			新密码：<ez:BaseTextBox ID="BaseTextBox2" runat="server" TextMode="Password" /><br />
			确认密码：<ez:BaseTextBox ID="BaseTextBox3" runat="server" TextMode="Password" /><br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="修改" OnClientClick="return SaveCheck();" />
		</q:SystemPanel>
	</form>
</body>
</html>
