<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_tool.Site_Count" %>
<html>
<head id="head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>网站统计</title></head>
<body>
	<form id="form1" runat="server">
		<h3>网站统计</h3>
		<table>
			<tr><td>普通会员：</td><td><asp:Label ID="Label1" runat="server" /></td><td>VIP会员：</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
			<tr><td>供应信息：</td><td><asp:Label ID="Label3" runat="server" /></td><td>求购信息：</td><td><asp:Label ID="Label4" runat="server" /></td></tr>
			<tr><td>提供加工：</td><td><asp:Label ID="Label5" runat="server" /></td><td>寻求加工：</td><td><asp:Label ID="Label7" runat="server" /></td></tr>
			<tr><td>合作信息：</td><td><asp:Label ID="Label8" runat="server" /></td><td><asp:Label ID="Label6" runat="server" /></td><td></td></tr>
			<tr><td>诚招代理加盟：</td><td><asp:Label ID="Label9" runat="server" /></td><td>愿做代理加盟：</td><td><asp:Label ID="Label10" runat="server" /></td></tr>
			<tr><td>提供服务：</td><td><asp:Label ID="Label11" runat="server" /></td><td>寻求服务：</td><td><asp:Label ID="Label12" runat="server" /></td></tr>
		</table>
	</form>
</body>
</html>
