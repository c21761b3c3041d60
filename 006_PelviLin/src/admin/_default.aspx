<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin._default" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>后台首页</title></head>
<body>
	<form id="form1" runat="server">
		<h3>欢迎 <asp:Label ID="Label1" runat="server" />（<asp:Label ID="Label2" runat="server" />）</h3>
		今天是 <asp:Label ID="Label3" runat="server" /><br />
		会员总数：<asp:Label ID="Label4" runat="server" /><br />
		VIP会员：<asp:Label ID="Label5" runat="server" /><br />
		普通会员：<asp:Label ID="Label6" runat="server" />
	</form>
</body>
</html>
