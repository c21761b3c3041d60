<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.Ask_Ok" %>
<%@ Register TagPrefix="uc" TagName="AskHeader" Src="~/zhidao/AskHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>提问成功</title>
</head>
<body>
<form id="form1" runat="server">
<uc:AskHeader ID="AskHeader1" runat="server" />
<h3>您的问题已经提交成功！</h3>
<p>悬赏分：<asp:Literal ID="Literal1" runat="server" /></p>
<p><asp:HyperLink ID="HyperLink1" runat="server" Text="查看我的问题" /> <a href="Add_Ask.aspx">继续提问</a></p>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
