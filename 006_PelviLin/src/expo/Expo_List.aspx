<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.expo.Expo_List" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>展会信息 <%=titlestr%></title>
<meta name="keywords" content="<%=keywordstr%>" />
<meta name="description" content="<%=descriptionstr%>" />
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<div>当前位置：<a href="/Index.aspx">首页</a> &gt; <a href="/expo/Expo.aspx">展会</a> &gt; 展会信息</div>
<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
<Columns><asp:TemplateColumn HeaderText="展会名称"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# Eval("ShowName") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# Eval("ShowId") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="展会地点"><ItemTemplate><%# Eval("ShowAddress") %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="开幕日期"><ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("BeginDate") %>' /></ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid>
<uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" SelectRow="10" SelectLength="20" IsRecommend="3" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
