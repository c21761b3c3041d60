<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Company_Banner" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>商铺横幅</title></head>
<body>
	<form id="form1" runat="server" enctype="multipart/form-data">
		<h3>商铺横幅</h3>
		<asp:Image ID="Image1" runat="server" ImageUrl="../images/nopic3.gif" /> <asp:LinkButton ID="LinkButton1" runat="server" Text="删除" OnClick="LinkButton1_Click" /><br />
		<ez:BaseUploadFile ID="BaseUploadFile1" runat="server" /> <ez:EzBaseButton ID="EzBaseButton2" runat="server" Text="上传" OnClick="EzBaseButton2_Click" /><br />
		允许的图片类型：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" Width="300" />
	</form>
</body>
</html>
