<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Company_Logo" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>公司标志</title></head>
<body>
	<form id="form1" runat="server" enctype="multipart/form-data">
		<h3>公司标志</h3>
		<asp:Image ID="Image1" runat="server" ImageUrl="../images/nopic3.gif" /> <asp:LinkButton ID="LinkButton1" runat="server" Text="删除" OnClick="LinkButton1_Click" /><br />
		<ez:BaseUploadFile ID="BaseUploadFile1" runat="server" /> <q:SaveButton ID="SaveButton2" runat="server" Text="上传" OnClick="SaveButton2_Click" /><br />
		允许的图片类型：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" Width="300" />
	</form>
</body>
</html>
