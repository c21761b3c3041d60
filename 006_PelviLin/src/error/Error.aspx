<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.error.Error" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>提示信息</title>
</head>
<body>
	<form id="form1" runat="server">
		<div style="margin:80px auto;width:500px;text-align:center;border:1px solid #ccc;padding:30px">
			<ez:MuliteLabel ID="MuliteLabel1" runat="server" />
			<p><a href="/Index.aspx">返回首页</a></p>
		</div>
	</form>
</body>
</html>
