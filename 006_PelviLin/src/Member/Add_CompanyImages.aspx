<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Add_CompanyImages" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>公司相册</title></head>
<body>
	<form id="form1" runat="server" enctype="multipart/form-data">
		<h3>公司相册</h3>
		图片：<ez:BaseUploadFile ID="BaseUploadFile1" runat="server" /> 说明：<ez:BaseTextBox ID="BaseTextBox1" runat="server" /> <ez:EzBaseButton ID="EzBaseButton1" runat="server" Text="上传" OnClick="EzBaseButton1_Click" /><br />
		允许的图片类型：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" Width="300" />
		<asp:DataList ID="DataList1" runat="server" RepeatColumns="4" OnItemCommand="DataList1_ItemCommand">
			<ItemTemplate>
				<asp:Label ID="Label1" runat="server" /><br />
				<asp:Label ID="Label4" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "ImageRemark") %>' />
				<asp:Label ID="Label2" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "ImageName") %>' />
				<asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "id") %>' />
				<asp:Label ID="Label5" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "id") %>' />
				<asp:LinkButton ID="LinkButton1" runat="server" Text="删除" CommandName="DeleteR" />
			</ItemTemplate>
		</asp:DataList>
	</form>
</body>
</html>
