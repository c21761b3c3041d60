<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Ware_ClassSelect" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>选择发布信息类型</title></head>
<body>
	<form id="form1" runat="server">
		<h3>请选择您要发布的信息类型</h3>
		<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="供求信息" OnClick="ImageButton1_Click" />
		<asp:ImageButton ID="ImageButton2" runat="server" AlternateText="合作信息" OnClick="ImageButton2_Click" />
		<asp:ImageButton ID="ImageButton3" runat="server" AlternateText="加工信息" OnClick="ImageButton3_Click" />
		<asp:ImageButton ID="ImageButton4" runat="server" AlternateText="代理信息" OnClick="ImageButton4_Click" />
		<asp:ImageButton ID="ImageButton5" runat="server" AlternateText="服务信息" OnClick="ImageButton5_Click" />
	</form>
</body>
</html>
