<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.Login" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>管理员登录</title>
	<script type="text/javascript">
	function LoginCheck()
	{
		if (document.forms[0].BaseTextBox1.value == "") { alert("输入用户名！"); document.forms[0].BaseTextBox1.focus(); return false; }
		if (document.forms[0].BaseTextBox2.value == "") { alert("输入密码！"); document.forms[0].BaseTextBox2.focus(); return false; }
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<table style="margin:100px auto;border:1px solid #ccc;padding:20px">
			<tr><td colspan="2" style="text-align:center"><b>网站后台管理登录</b></td></tr>
			<tr><td>用户名：</td><td><ez:BaseTextBox ID="BaseTextBox1" runat="server" /></td></tr>
			<tr><td>密　码：</td><td><ez:BaseTextBox ID="BaseTextBox2" runat="server" TextMode="Password" /></td></tr>
			<tr><td>验证码：</td><td><ez:BaseTextBox ID="BaseTextBox3" runat="server" Width="60" /> <asp:Image ID="Image2" runat="server" ImageUrl="/Member/ValidCode.aspx" AlternateText="验证码" /></td></tr>
			<tr><td colspan="2" style="text-align:center"><q:MyImageButton ID="MyImageButton1" runat="server" AlternateText="登录" EzOnClientClick="return LoginCheck();" OnClick="MyImageButton1_Click" /></td></tr>
		</table>
	</form>
</body>
</html>
