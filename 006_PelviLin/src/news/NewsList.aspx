<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.news.NewsList" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="NewsHeader" Src="~/news/NewsHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoIndexNews" Src="~/UserControl/AutoIndexNews.ascx" %>
<%@ Register TagPrefix="uc" TagName="WareClassForPrice" Src="~/UserControl/WareClassForPrice.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%=SeoClass%><%=titlestr%></title>
<meta name="keywords" content="<%=keywordstr%>" />
<meta name="description" content="<%=descriptionstr%>" />
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:NewsHeader ID="NewsHeader1" runat="server" />
<uc:AutoIndexNews ID="AutoIndexNews1" runat="server" SelectRow="10" />
<div>当前位置：<a href="/Index.aspx">首页</a> &gt; <a href="/News/News.aspx">资讯</a> &gt; <asp:HyperLink ID="HyperLink3" runat="server" /> <asp:HyperLink ID="HyperLink2" runat="server" /></div>
<asp:Panel ID="Panel1" runat="server"><uc:WareClassForPrice ID="WareClassForPrice1" runat="server" NewsClassID="0" /></asp:Panel>
<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" ShowHeader="false" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
<Columns><asp:TemplateColumn><ItemTemplate>·<asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# Eval("NewsTitle") %>' /><asp:Label ID="Label2" runat="server" Visible="false" Text='<%# Eval("NewsId") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><%# Eval("BeginDate", "{0:yyyy-MM-dd}") %></ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid>
<div>热点资讯</div><uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" SelectRow="10" SelectLength="20" IsRecommend="4" />
<div>最新资讯</div><uc:AutoNews ID="AutoNews2" runat="server" NewsClassID="2" SelectRow="10" SelectLength="20" IsRecommend="3" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
