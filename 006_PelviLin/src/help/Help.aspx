<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.help.Help" %>
<%@ Register TagPrefix="uc" TagName="WareHead" Src="~/Include/WareHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>帮助中心</title>
</head>
<body>
<form id="form1" runat="server">
<uc:WareHead ID="WareHead1" runat="server" />
<div>当前位置：<a href="/Index.aspx">首页</a> &gt; <a href="Help.aspx">帮助中心</a></div>
<asp:DataList ID="DataList1" runat="server">
<ItemTemplate><a href="Help.aspx?ClassId=<%# Eval("Id") %>"><%# Eval("Name") %></a></ItemTemplate>
</asp:DataList>
<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" ShowHeader="false">
<Columns><asp:TemplateColumn><ItemTemplate><h3><%# Eval("Name") %></h3><%# Eval("Content") %></ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
