<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Foot.Foot" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>网站信息</title>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Literal ID="Literal3" runat="server" /> <asp:Literal ID="Literal4" runat="server" /></div>
<table><tr><td valign="top"><table><asp:Literal ID="Literal1" runat="server" /></table></td>
<td valign="top"><h2><asp:Literal ID="Literal2" runat="server" /></h2><ez:MuliteLabel ID="MuliteLabel1" runat="server" /></td></tr></table>
</form>
</body>
</html>
