<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Install.Install" %>
<html>
<head id="Head1" runat="server">
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>安装 第一步：数据库连接</title>
	<script type="text/javascript">
	function CheckRight()
	{
		var f = document.forms[0];
		var n = ["TextBox1", "TextBox2", "TextBox3"], t = ["输入数据库服务器！", "输入数据库名称！", "输入数据库用户名！"];
		for (var i = 0; i < n.length; i++) if (f[n[i]].value == "") { alert(t[i]); f[n[i]].focus(); return false; }
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>安装 第一步：数据库连接</h3>
		数据库服务器：<asp:TextBox ID="TextBox1" runat="server" /><br />
		数据库名称：<asp:TextBox ID="TextBox2" runat="server" /><br />
		用户名：<asp:TextBox ID="TextBox3" runat="server" /><br />
		密码：<asp:TextBox ID="TextBox4" runat="server" TextMode="Password" /><br />
		<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="下一步" OnClick="ImageButton1_Click" />
	</form>
</body>
</html>
