<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.sell.SellDetail" %>
<%@ Register TagPrefix="uc" TagName="WareHead" Src="~/Include/WareHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%=Server.HtmlEncode(WareTitle)%> 供求信息</title>
</head>
<body>
<form id="form1" runat="server">
<uc:WareHead ID="WareHead1" runat="server" />
<asp:Panel ID="Panel1" runat="server">
<div>当前位置：<a href="/Index.aspx">首页</a> &gt; <asp:HyperLink ID="HyperLink1" runat="server" /> &gt; <asp:Label ID="Label1" runat="server" /></div>
<h1><asp:Label ID="Label2" runat="server" /></h1>
<table>
<tr><td colspan="2"><asp:Image ID="Image1" runat="server" /></td></tr>
<tr><td>信息类型：</td><td><asp:Label ID="Label3" runat="server" /></td></tr>
<tr><td>行业类别：</td><td><asp:Label ID="Label4" runat="server" /></td></tr>
<asp:Literal ID="Literal1" runat="server" />
<tr><td>发布日期：</td><td><asp:Label ID="Label5" runat="server" /></td></tr>
<tr><td>有效期至：</td><td><asp:Label ID="Label6" runat="server" /></td></tr>
</table>
<h3>详细说明</h3>
<div><asp:Literal ID="Literal2" runat="server" /></div>
<h3>公司信息</h3>
<div>公司名称：<asp:HyperLink ID="HyperLink2" runat="server" Target="_blank" /></div>
<asp:Panel ID="Panel2" runat="server"><table><asp:Literal ID="Literal3" runat="server" /></table></asp:Panel>
<asp:Label ID="Label7" runat="server" />
<div><asp:HyperLink ID="HyperLink3" runat="server" Target="_blank" /></div>
</asp:Panel>
<asp:Label ID="Label9" runat="server" Visible="false" Text="该信息不存在、未通过审核或已过期。" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
