<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.buy.Buy" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Ad" Src="~/UserControl/Ad.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNewWare" Src="~/UserControl/AutoNewWare.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNewImageWare" Src="~/UserControl/AutoNewImageWare.ascx" %>
<%@ Register TagPrefix="uc" TagName="RecommendProduct" Src="~/UserControl/RecommendProduct.ascx" %>
<%@ Register TagPrefix="uc" TagName="UrgentBuy" Src="~/UserControl/UrgentBuy.ascx" %>
<%@ Register TagPrefix="uc" TagName="WareClassControl2" Src="~/UserControl/WareClassControl2.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>求购 <%= titlestr %></title>
<meta name="keywords" content="<%= keywordstr %>" />
<meta name="description" content="<%= descriptionstr %>" />
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:Ad ID="Ad15" runat="server" AdId="15" />
<h3>求购分类</h3><uc:WareClassControl2 ID="WareClassControl21" runat="server" />
<h3>紧急求购</h3><uc:UrgentBuy ID="UrgentBuy1" runat="server" />
<h3>最新求购</h3><uc:AutoNewImageWare ID="AutoNewImageWare1" runat="server" WareStyle="求购" /><ul><uc:AutoNewWare ID="AutoNewWare1" runat="server" WareStyle="求购" IsRecommend="3" SelectRow="15" SelectLength="24" StyleVisible="1" DateVisible="1" /></ul>
<h3>推荐求购</h3><ul><uc:RecommendProduct ID="RecommendProduct1" runat="server" WareStyle="求购" /></ul>
<h3>行业资讯</h3><ul><uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" IsRecommend="3" SelectRow="10" SelectLength="20" /></ul>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
