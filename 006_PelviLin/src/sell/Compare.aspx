<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.sell.Compare" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>产品对比</title>
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<div>当前位置：<a href="/Index.aspx">首页</a> &gt; <a href="/Sell/Sell.aspx">供应</a> &gt; 产品对比</div>
<asp:DataList ID="DataList1" runat="server" RepeatDirection="Horizontal" OnItemCommand="DataList1_ItemCommand">
<ItemTemplate><asp:Panel ID="Panel1" runat="server">
<asp:Label ID="Label1" runat="server" /><asp:Label ID="Label2" runat="server" Visible="false" Text='<%# Eval("ImageName1") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# Eval("WareId") %>' /><br />
<asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# Eval("WareTitle") %>' /><br />
价格：<asp:Label ID="Label5" runat="server" Text='<%# Eval("Price") %>' /> <%# Eval("Units") %><br />
最小起订量：<%# Eval("SmallOrderNum") %><br />
公司：<asp:HyperLink ID="HyperLink2" runat="server" Target="_blank" Text='<%# Eval("CompanyName") %>' /><asp:Label ID="Label10" runat="server" Visible="false" Text='<%# Eval("UserName") %>' /><br />
<asp:Label ID="Label7" runat="server" /><asp:Label ID="Label8" runat="server" Visible="false" Text='<%# Eval("MemberType") %>' /><br />
所在地：<asp:Label ID="Label9" runat="server" Text='<%# Eval("ProvinceName") + " " + Eval("CityName") %>' /><br />
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="Ask" Text="询价" /> <asp:LinkButton ID="LinkButton2" runat="server" CommandName="DeleteR" Text="删除" />
</asp:Panel></ItemTemplate>
</asp:DataList>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
