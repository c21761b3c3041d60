<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.expo.Expo" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Ad" Src="~/UserControl/Ad.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>展会 <%= titlestr %></title>
<meta name="keywords" content="<%= keywordstr %>" />
<meta name="description" content="<%= descriptionstr %>" />
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:Ad ID="Ad25" runat="server" AdId="25" /> <uc:Ad ID="Ad26" runat="server" AdId="26" />
<div><a href="/expo/Expo_List.aspx">全部展会</a></div>
<h3>推荐展会</h3>
<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false">
<Columns><asp:TemplateColumn HeaderText="展会名称"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# Eval("ShowName") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# Eval("ShowId") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="展会地点"><ItemTemplate><%# Eval("ShowAddress") %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="开幕日期"><ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("BeginDate") %>' /></ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid>
<h3>国际展会</h3>
<ez:EzBaseDataGrid ID="EzBaseDataGrid2" runat="server" AutoGenerateColumns="false">
<Columns><asp:TemplateColumn HeaderText="展会名称"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# Eval("ShowName") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# Eval("ShowId") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="展会地点"><ItemTemplate><%# Eval("ShowAddress") %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="开幕日期"><ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("BeginDate") %>' /></ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid>
<h3>国内展会</h3>
<ez:EzBaseDataGrid ID="EzBaseDataGrid3" runat="server" AutoGenerateColumns="false">
<Columns><asp:TemplateColumn HeaderText="展会名称"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# Eval("ShowName") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# Eval("ShowId") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="展会地点"><ItemTemplate><%# Eval("ShowAddress") %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="开幕日期"><ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("BeginDate") %>' /></ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid>
<uc:Ad ID="Ad27" runat="server" AdId="27" /> <uc:Ad ID="Ad28" runat="server" AdId="28" />
<h3>展会资讯</h3><ul><uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" IsRecommend="3" SelectRow="10" SelectLength="20" /></ul>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
