<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Message_MySend" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>发出的留言</title></head>
<body>
	<form id="form1" runat="server">
		<h3>发出的留言（共<asp:Label ID="Label6" runat="server" />条）</h3>
		<ez:BaseDropDownList ID="BaseDropDownList1" runat="server"><asp:ListItem Value="7">一周内</asp:ListItem><asp:ListItem Value="30">一月内</asp:ListItem><asp:ListItem Value="365" Selected="true">一年内</asp:ListItem><asp:ListItem Value="3650">全部</asp:ListItem></ez:BaseDropDownList>
		<ez:BaseDropDownList ID="BaseDropDownList2" runat="server"><asp:ListItem Value="0">全部</asp:ListItem><asp:ListItem Value="已回复">已回复</asp:ListItem></ez:BaseDropDownList>
		<asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label5" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "MessageID") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="主题"><ItemTemplate><asp:HyperLink ID="HyperLink7" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "MessageTitle") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="收件人"><ItemTemplate><asp:HyperLink ID="HyperLink8" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyName") %>' /><asp:Label ID="Label1" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "UserId") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="IsRead" HeaderText="阅读" />
				<asp:BoundColumn DataField="IsReply" HeaderText="回复" />
				<asp:TemplateColumn HeaderText="时间"><ItemTemplate><asp:Label ID="Label7" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "CreateDate") %>' /></ItemTemplate></asp:TemplateColumn>
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton3" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除选中的留言？');" />
	</form>
</body>
</html>
