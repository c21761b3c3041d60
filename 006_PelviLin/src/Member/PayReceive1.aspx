<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.PayReceive1" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>支付结果</title></head>
<body>
	<form id="form1" runat="server"><%= status_msg %></form>
</body>
</html>
