<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.news.News" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="NewsHeader" Src="~/news/NewsHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoIndexNews" Src="~/UserControl/AutoIndexNews.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoImageNews" Src="~/news/AutoImageNews.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNewsControl" Src="~/news/AutoNewsControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="NewsPersonImage" Src="~/UserControl/NewsPersonImage.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>资讯 <%= titlestr %></title>
<meta name="keywords" content="<%= keywordstr %>" />
<meta name="description" content="<%= descriptionstr %>" />
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:NewsHeader ID="NewsHeader1" runat="server" />
<div><script type="text/javascript">
var si = '<%= HttpUtility.JavaScriptStringEncode(SlideImages) %>'.split('|'), su = '<%= HttpUtility.JavaScriptStringEncode(SlideUrl) %>'.split('|'), sn = '<%= HttpUtility.JavaScriptStringEncode(SlideName) %>'.split('|');
for (var i = 0; i < si.length - 1; i++) document.write('<a href="' + su[i] + '" target="_blank"><img src="' + si[i] + '" width="240" height="180" alt="" /><br />' + sn[i].replace(/</g, '&lt;') + '</a> ');
</script></div>
<h3>资讯分类</h3><uc:AutoIndexNews ID="AutoIndexNews1" runat="server" NewsClassID="0" SelectRow="20" SelectLength="8" />
<uc:AutoNewsControl ID="AutoNewsControl1" runat="server" NewsClassID="0" SelectRow="8" SelectLength="20" DateVisible="1" />
<h3>行业资讯</h3><ul><uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" IsRecommend="3" SelectRow="10" SelectLength="20" DateVisible="1" /></ul>
<h3>企业新闻</h3><ul><uc:AutoNews ID="AutoNews2" runat="server" NewsClassID="2" IsRecommend="3" SelectRow="10" SelectLength="20" DateVisible="1" /></ul>
<h3>价格行情</h3><ul><uc:AutoNews ID="AutoNews3" runat="server" NewsClassID="3" IsRecommend="3" SelectRow="10" SelectLength="20" DateVisible="1" /></ul>
<h3>推荐新闻</h3><ul><uc:AutoNews ID="AutoNews4" runat="server" NewsClassID="0" IsRecommend="4" SelectRow="10" SelectLength="20" TitleVisible="1" /></ul>
<uc:AutoImageNews ID="AutoImageNewsControl1" runat="server" NewsClassID="1" SelectClassRow="4" SelectRow="6" SelectLength="20" />
<uc:AutoImageNews ID="AutoImageNewsControl2" runat="server" NewsClassID="2" SelectClassRow="4" SelectRow="6" SelectLength="20" />
<h3>企业新闻图片</h3><uc:NewsPersonImage ID="NewsPersonImage1" runat="server" NewsClassId="2" SelectRow="5" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
