<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Main" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>会员中心</title></head>
<body>
	<form id="form1" runat="server">
		<p>我的商铺地址：<asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" /></p>
		<p>账户积分：<asp:Label ID="Label1" runat="server" /></p>
		<p>已发布商机：<asp:Label ID="Label2" runat="server" /> 条　公司新闻：<asp:Label ID="Label3" runat="server" /> 条　招聘信息：<asp:Label ID="Label4" runat="server" /> 条</p>
	</form>
</body>
</html>
