<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.company.Company" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Ad" Src="~/UserControl/Ad.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<%@ Register TagPrefix="uc" TagName="ClassForCompany" Src="~/UserControl/ClassForCompany.ascx" %>
<%@ Register TagPrefix="uc" TagName="RecommendCompany" Src="~/UserControl/RecommendCompany.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>企业库 <%= titlestr %></title>
<meta name="keywords" content="<%= keywordstr %>" />
<meta name="description" content="<%= descriptionstr %>" />
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:Ad ID="Ad15" runat="server" AdId="15" />
<h3>行业分类</h3><uc:ClassForCompany ID="ClassForCompany1" runat="server" />
<h3>按地区查找</h3><asp:DataList ID="DataList1" runat="server"><ItemTemplate><b><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# Eval("Name") %>' /></b> <asp:Label ID="Label2" runat="server" /><asp:Label ID="Label1" runat="server" Visible="false" Text='<%# Eval("Id") %>' /></ItemTemplate></asp:DataList>
<h3>推荐企业</h3><ul><uc:RecommendCompany ID="RecommendCompany1" runat="server" SelectRow="10" SelectLength="16" /></ul>
<h3>企业新闻</h3><ul><uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="2" IsRecommend="3" SelectRow="10" SelectLength="20" /></ul>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
