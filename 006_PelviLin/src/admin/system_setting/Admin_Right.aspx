<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Admin_Right" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>管理员权限</title></head>
<body>
	<form id="form1" runat="server">
		<h3>管理员 <asp:Label ID="Label5" runat="server" /> 的权限</h3>
		<asp:DataList ID="DataList1" runat="server">
			<ItemTemplate>
				<b><%# DataBinder.Eval(Container.DataItem, "ParentName") %></b><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "ParentId") %>' />
				<asp:DataList ID="DataList2" runat="server" RepeatColumns="4">
					<ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Name") %>' /><asp:Label ID="Label4" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "FileName") %>' /><asp:Label ID="Label5" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "Id") %>' /></ItemTemplate>
				</asp:DataList>
			</ItemTemplate>
		</asp:DataList>
		<q:SaveButton ID="SaveButton1" runat="server" Text="保存权限" OnClick="SaveButton1_Click" />
	</form>
</body>
</html>
