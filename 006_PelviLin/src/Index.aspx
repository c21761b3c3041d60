<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Index" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Ad" Src="~/UserControl/Ad.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoBrandShow" Src="~/UserControl/AutoBrandShow.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoImageNews2" Src="~/UserControl/AutoImageNews2.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoIndexNews" Src="~/UserControl/AutoIndexNews.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoJob" Src="~/UserControl/AutoJob.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoLookJob" Src="~/UserControl/AutoLookJob.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNewCompany" Src="~/UserControl/AutoNewCompany.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNewWare" Src="~/UserControl/AutoNewWare.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoShow" Src="~/UserControl/AutoShow.ascx" %>
<%@ Register TagPrefix="uc" TagName="FiendUrl" Src="~/UserControl/FiendUrl.ascx" %>
<%@ Register TagPrefix="uc" TagName="IRecommendProduct" Src="~/UserControl/IRecommendProduct.ascx" %>
<%@ Register TagPrefix="uc" TagName="MuchBuy" Src="~/UserControl/MuchBuy.ascx" %>
<%@ Register TagPrefix="uc" TagName="RecommendCompany" Src="~/UserControl/RecommendCompany.ascx" %>
<%@ Register TagPrefix="uc" TagName="WareClassControl" Src="~/UserControl/WareClassControl.ascx" %>
<html>
<head runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%= SiteName %></title>
<meta name="keywords" content="<%= MetaKeywords %>" />
<meta name="description" content="<%= MetaDescription %>" />
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:Ad ID="Ad13" runat="server" AdId="13" /> <uc:Ad ID="Ad14" runat="server" AdId="14" />
<div><a href="<%= signin %>">会员登录</a> <a href="/Member/reg.aspx">免费注册</a> <a href="/Member/Apply_Trust.aspx">申请<%= HighMember %></a> 客服热线：<%= HotTel %></div>
<h3>行业分类</h3><uc:WareClassControl ID="WareClassControl1" runat="server" />
<uc:Ad ID="Ad31" runat="server" AdId="31" />
<h3>最新供应</h3><ul><uc:AutoNewWare ID="AutoNewWare1" runat="server" WareStyle="供应" IsRecommend="3" SelectRow="10" SelectLength="20" StyleVisible="1" DateVisible="1" /></ul>
<h3>最新求购</h3><ul><uc:AutoNewWare ID="AutoNewWare2" runat="server" WareStyle="求购" IsRecommend="3" SelectRow="10" SelectLength="20" StyleVisible="1" DateVisible="1" /></ul>
<h3>紧急求购</h3><uc:MuchBuy ID="MuchBuy1" runat="server" IsRecommend="3" SelectRow="10" SelectLength="20" StyleVisible="1" />
<uc:Ad ID="Ad37" runat="server" AdId="37" /> <uc:Ad ID="Ad38" runat="server" AdId="38" /> <uc:Ad ID="Ad39" runat="server" AdId="39" />
<h3>推荐产品</h3><ul><uc:IRecommendProduct ID="IRecommendProduct1" runat="server" WareStyle="供应" SelectRow="8" SelectLength="10" /></ul>
<h3>推荐企业</h3><ul><uc:RecommendCompany ID="RecommendCompany1" runat="server" SelectRow="10" SelectLength="16" /></ul>
<h3>最新加入企业</h3><ul><uc:AutoNewCompany ID="AutoNewCompany1" runat="server" SelectRow="10" SelectLength="16" DateVisible="1" /></ul>
<uc:Ad ID="Ad40" runat="server" AdId="40" /> <uc:Ad ID="Ad41" runat="server" AdId="41" /> <uc:Ad ID="Ad42" runat="server" AdId="42" />
<h3>资讯分类</h3><uc:AutoIndexNews ID="AutoIndexNews1" runat="server" NewsClassID="0" SelectRow="10" SelectLength="8" />
<h3>行业资讯</h3><ul><uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" IsRecommend="3" SelectRow="8" SelectLength="20" /></ul>
<h3>企业新闻</h3><ul><uc:AutoNews ID="AutoNews2" runat="server" NewsClassID="2" IsRecommend="3" SelectRow="8" SelectLength="20" /></ul>
<h3>价格行情</h3><ul><uc:AutoNews ID="AutoNews3" runat="server" NewsClassID="3" IsRecommend="3" SelectRow="8" SelectLength="20" /></ul>
<h3>热点新闻</h3><ul><uc:AutoNews ID="AutoNews4" runat="server" HotNews="1" SelectRow="8" SelectLength="20" /></ul>
<h3>推荐新闻</h3><ul><uc:AutoNews ID="AutoNews5" runat="server" NewsClassID="0" IsRecommend="4" SelectRow="8" SelectLength="20" TitleVisible="1" /></ul>
<h3>图片新闻</h3><uc:AutoImageNews2 ID="AutoImageNews21" runat="server" NewsClassID="0" IsRecommend="3" SelectRow="4" SelectLength="10" RepeatDirect="Horizontal" RepeatColumn="4" />
<h3>技术资料</h3><ul><uc:AutoNews ID="AutoNews16" runat="server" NewsClassID="4" IsRecommend="3" SelectRow="8" SelectLength="20" /></ul>
<uc:Ad ID="Ad43" runat="server" AdId="43" /> <uc:Ad ID="Ad44" runat="server" AdId="44" /> <uc:Ad ID="Ad45" runat="server" AdId="45" /> <uc:Ad ID="Ad46" runat="server" AdId="46" />
<h3>最新招聘</h3><uc:AutoJob ID="AutoJob1" runat="server" SelectRow="10" SelectLength="16" DateVisible="1" />
<h3>最新求职</h3><uc:AutoLookJob ID="AutoLookJob1" runat="server" SelectRow="10" DateVisible="1" />
<h3>展会信息</h3><uc:AutoShow ID="AutoShow1" runat="server" SelectRow="6" SelectLength="20" CityLength="4" />
<h3>品牌展示</h3><ul><uc:AutoBrandShow ID="AutoBrandShow1" runat="server" SelectRow="8" SelectLength="10" /></ul>
<uc:Ad ID="Ad47" runat="server" AdId="47" /> <uc:Ad ID="Ad48" runat="server" AdId="48" /> <uc:Ad ID="Ad49" runat="server" AdId="49" /> <uc:Ad ID="Ad50" runat="server" AdId="50" /> <uc:Ad ID="Ad51" runat="server" AdId="51" /> <uc:Ad ID="Ad52" runat="server" AdId="52" />
<h3>友情链接</h3><uc:FiendUrl ID="FiendUrl1" runat="server" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
