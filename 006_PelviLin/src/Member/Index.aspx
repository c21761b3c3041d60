<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Index" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>会员中心</title></head>
<body>
	<form id="form1" runat="server">
		欢迎您：<asp:Label ID="Label1" runat="server" /> 会员类型：<asp:Label ID="Label2" runat="server" />
		<asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text="我的商铺" />
		<a href="/Index.aspx" target="_top">网站首页</a>
		<asp:LinkButton ID="LinkButton1" runat="server" Text="退出登录" OnClick="LinkButton1_Click" />
	</form>
	<iframe name="left" src="MemberLeftMenu.aspx" width="180" height="700" frameborder="0"></iframe>
	<iframe name="main" src="Main.aspx" width="780" height="700" frameborder="0"></iframe>
</body>
</html>
