<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Agreement" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>会员注册协议</title></head>
<body>
	<form id="form1" runat="server">
		<h3>会员注册协议</h3>
		<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" ReadOnly="true" Rows="20" Columns="80" />
	</form>
</body>
</html>
