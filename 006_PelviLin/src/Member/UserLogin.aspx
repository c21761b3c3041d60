<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.UserLogin" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>会员登录</title>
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
		<uc:Header ID="Header1" runat="server" />
		<table style="margin:20px auto">
			<tr><td colspan="2"><b>会员登录</b></td></tr>
			<tr><td>用户名：</td><td><ez:BaseTextBox ID="BaseTextBox1" runat="server" /></td></tr>
			<tr><td>密　码：</td><td><ez:BaseTextBox ID="BaseTextBox2" runat="server" TextMode="Password" /></td></tr>
			<tr><td>验证码：</td><td><ez:BaseTextBox ID="BaseTextBox3" runat="server" Width="60" /> <asp:Image ID="Image1" runat="server" ImageUrl="ValidCode.aspx" AlternateText="验证码" /></td></tr>
			<tr><td colspan="2"><q:MyImageButton ID="MyImageButton1" runat="server" AlternateText="登录" EzOnClientClick="return LoginCheck();" OnClick="MyImageButton1_Click" />
				<a href="reg.aspx">免费注册</a> <asp:LinkButton ID="LinkButton1" runat="server" Text="进入会员中心" OnClick="LinkButton1_Click" /></td></tr>
		</table>
		<uc:Footer ID="Footer1" runat="server" />
	</form>
</body>
</html>
