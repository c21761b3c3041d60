<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Install.Install01" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>安装 第二步：网站与管理员</title>
	<script type="text/javascript">
	function UpdatePassword()
	{
		var f = document.forms[0];
		var n = ["BaseTextBox1", "BaseTextBox2", "BaseTextBox3", "BaseTextBox4"], t = ["输入网站名称！", "输入网站地址！", "输入管理员用户名！", "输入密码！"];
		for (var i = 0; i < n.length; i++) if (f[n[i]].value == "") { alert(t[i]); f[n[i]].focus(); return false; }
		if (f.BaseTextBox4.value != f.BaseTextBox5.value) { alert("两次输入的密码不一致！"); return false; }
		UserLoginM.Install(f.BaseTextBox1.value, f.BaseTextBox2.value, f.BaseTextBox3.value, f.BaseTextBox4.value, function(r)
		{
			if (r.value == "") { alert("安装成功！"); location.href = "/admin/Login.aspx"; } else alert(r.value || r.error);
		});
		return false;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>安装 第二步：网站与管理员</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server">
			网站名称：<ez:BaseTextBox ID="BaseTextBox1" runat="server" /><br />
			网站地址：<ez:BaseTextBox ID="BaseTextBox2" runat="server" Text="http://" /><br />
			管理员：<ez:BaseTextBox ID="BaseTextBox3" runat="server" /><br />
			密码：<ez:BaseTextBox ID="BaseTextBox4" runat="server" TextMode="Password" /><br />
			确认密码：<ez:BaseTextBox ID="BaseTextBox5" runat="server" TextMode="Password" /><br />
			<ez:BaseLabel ID="BaseLabel1" runat="server" Text="管理员拥有全部权限。" /><br />
			<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="完成安装" />
		</q:SystemPanel>
	</form>
</body>
</html>
