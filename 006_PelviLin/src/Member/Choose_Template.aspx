<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Choose_Template" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>选择模板</title></head>
<body>
	<form id="form1" runat="server">
		<h3>选择商铺模板</h3>
		<asp:DataList ID="DataList1" runat="server" RepeatColumns="4">
			<ItemTemplate>
				<asp:Label ID="Label5" runat="server" /><br />
				<asp:RadioButton ID="RadioButton1" runat="server" GroupName="tpl" onclick="var t=event.target;if(t.type=='radio')for(var i=0,a=document.getElementsByTagName('input');i<a.length;i++)if(a[i].type=='radio'&&a[i]!=t)a[i].checked=false;" />
				<%# DataBinder.Eval(Container.DataItem, "TemplateName") %>
				<asp:Label ID="Label2" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "TemplateId") %>' />
				<asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "SelectCss") %>' />
				<asp:Label ID="Label4" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "TemplateImage") %>' />
			</ItemTemplate>
		</asp:DataList>
		<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
	</form>
</body>
</html>
