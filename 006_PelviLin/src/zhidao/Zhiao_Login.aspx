<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.Zhiao_Login" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>会员登录</title>
<script type="text/javascript">
var codeOk = false;
function LoginCheck()
{
	if (codeOk) return true;
	var f = document.forms[0];
	if (f.TextBox1.value == '') { alert('输入用户名！'); f.TextBox1.focus(); return false; }
	if (f.TextBox2.value == '') { alert('输入密码！'); f.TextBox2.focus(); return false; }
	UserRegister.CheckValidCode(f.TextBox3.value, function(r) { if (r.value == 'right') { codeOk = true; f.Button1.click(); } else alert(r.value || r.error); });
	return false;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<p>用户名：<asp:TextBox ID="TextBox1" runat="server" /></p>
<p>密　码：<asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /></p>
<p>验证码：<asp:TextBox ID="TextBox3" runat="server" Width="60" /> <asp:Image ID="Image1" runat="server" ImageUrl="/Member/ValidCode.aspx" AlternateText="验证码" /></p>
<asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" /> <a href="/Member/reg.aspx" target="_blank">免费注册</a>
</form>
</body>
</html>
