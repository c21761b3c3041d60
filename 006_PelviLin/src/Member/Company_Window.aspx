<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Company_Window" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>商铺橱窗</title>
	<script type="text/javascript">
	function DrawImage(img, w, h) { if (img.width > w) img.width = w; if (img.height > h) img.height = h; }
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>商铺橱窗</h3>
		橱窗标题：<ez:BaseTextBox ID="BaseTextBox1" runat="server" /> <q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		<asp:DataList ID="DataList1" runat="server" RepeatColumns="4" OnItemCommand="DataList1_ItemCommand">
			<ItemTemplate>
				<asp:Label ID="Label1" runat="server" /><br />
				<%# DataBinder.Eval(Container.DataItem, "WareTitle") %><br />
				<asp:Label ID="Label2" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "ImageName1") %>' />
				<asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "WareId") %>' />
				<asp:Label ID="Label6" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "WebSiteShow") %>' />
				<asp:Button ID="Button1" runat="server" Text="推荐到橱窗" CommandName="Recommend" />
				<asp:Button ID="Button2" runat="server" Text="取消推荐" CommandName="Change" />
			</ItemTemplate>
		</asp:DataList>
		<asp:Panel ID="Panel1" runat="server">
			共<asp:Label ID="lblRecordCount" runat="server" />条 第<asp:Label ID="lblCurrentPage" runat="server" />/<asp:Label ID="LabelPageCount" runat="server" />页<asp:Label ID="lblPageCount" runat="server" />
			<asp:HyperLink ID="lnkhead" runat="server" Text="首页" /> <asp:HyperLink ID="lnkPrev" runat="server" Text="上一页" /> <asp:HyperLink ID="lnkNext" runat="server" Text="下一页" /> <asp:HyperLink ID="lnklast" runat="server" Text="末页" />
			<asp:TextBox ID="TextBox1" runat="server" Width="30" /><asp:HyperLink ID="lnkGo" runat="server" Text="转到" /><asp:ImageButton ID="ImageButton1" runat="server" Visible="false" />
			<asp:Label ID="Label4" runat="server" /><asp:Label ID="Label5" runat="server" />
		</asp:Panel>
	</form>
</body>
</html>
