<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.expo.Expo_View" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Ad" Src="~/UserControl/Ad.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%=ShowTitle%><%=titlestr%></title>
<meta name="keywords" content="<%=keywordstr%>" />
<meta name="description" content="<%=descriptionstr%>" />
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:Ad ID="Ad25" runat="server" AdId="25" />
<div>当前位置：<a href="/Index.aspx">首页</a> &gt; <a href="/expo/Expo.aspx">展会</a> &gt; 展会详情</div>
<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_ShowInfor">
<h1><ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="ShowName" /></h1>
<table>
<tr><td>展会类型：</td><td><ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="ShowStyle" /></td></tr>
<tr><td>开幕日期：</td><td><ez:BaseLabel ID="BaseLabel5" runat="server" ColumnName="BeginDate" /></td></tr>
<tr><td>闭幕日期：</td><td><ez:BaseLabel ID="BaseLabel6" runat="server" ColumnName="EndDate" /></td></tr>
<tr><td>展会地点：</td><td><ez:BaseLabel ID="BaseLabel8" runat="server" ColumnName="ShowAddress" /></td></tr>
<tr><td>主办单位：</td><td><ez:BaseLabel ID="BaseLabel9" runat="server" ColumnName="Organizer" /></td></tr>
<tr><td>承办单位：</td><td><ez:BaseLabel ID="BaseLabel10" runat="server" ColumnName="Undertaker" /></td></tr>
<tr><td>联系人：</td><td><ez:BaseLabel ID="BaseLabel11" runat="server" ColumnName="Contact" /></td></tr>
<tr><td>电话：</td><td><ez:BaseLabel ID="BaseLabel12" runat="server" ColumnName="Tel" /></td></tr>
<tr><td>传真：</td><td><ez:BaseLabel ID="BaseLabel13" runat="server" ColumnName="Fax" /></td></tr>
<tr><td>电子邮件：</td><td><ez:BaseLabel ID="BaseLabel14" runat="server" ColumnName="Email" /></td></tr>
<tr><td>网址：</td><td><ez:BaseLabel ID="BaseLabel16" runat="server" ColumnName="WebSite" /></td></tr>
</table>
<div><ez:BaseLabel ID="BaseLabel17" runat="server" ColumnName="ShowRemark" /></div>
</q:SystemPanel>
<uc:Ad ID="Ad26" runat="server" AdId="26" />
<uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" SelectRow="10" SelectLength="20" IsRecommend="3" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
