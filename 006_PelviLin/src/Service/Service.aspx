<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Service.Service" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Ad" Src="~/UserControl/Ad.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNewWare" Src="~/UserControl/AutoNewWare.ascx" %>
<%@ Register TagPrefix="uc" TagName="RecommendProduct" Src="~/UserControl/RecommendProduct.ascx" %>
<%@ Register TagPrefix="uc" TagName="WareClassControl2" Src="~/UserControl/WareClassControl2.ascx" %>
<html>
<head id="Head1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>服务 <%= titlestr %></title>
<meta name="keywords" content="<%= keywordstr %>" />
<meta name="description" content="<%= descriptionstr %>" />
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:Ad ID="Ad24" runat="server" AdId="24" />
<h3>服务分类</h3><uc:WareClassControl2 ID="WareClassControl21" runat="server" />
<h3>最新服务</h3><ul><uc:AutoNewWare ID="AutoNewWare1" runat="server" WareStyle="服务" IsRecommend="3" SelectRow="15" SelectLength="24" StyleVisible="1" DateVisible="1" /></ul>
<h3>推荐服务</h3><ul><uc:RecommendProduct ID="RecommendProduct1" runat="server" WareStyle="服务" /></ul>
<h3>行业资讯</h3><ul><uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" IsRecommend="3" SelectRow="10" SelectLength="20" /></ul>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
