<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.TotalCents" %>
<%@ Register TagPrefix="uc" TagName="AskHeader" Src="~/zhidao/AskHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="HotQuestion" Src="~/zhidao/MyControl/HotQuestion.ascx" %>
<%@ Register TagPrefix="uc" TagName="AskTotalCents" Src="~/zhidao/MyControl/AskTotalCents.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>积分规则</title>
</head>
<body>
<form id="form1" runat="server">
<uc:AskHeader ID="AskHeader1" runat="server" />
<h3>积分排行</h3>
<uc:AskTotalCents ID="AskTotalCents1" runat="server" SelectRow="20" />
<h4>热点问题</h4><ul><uc:HotQuestion ID="HotQuestion1" runat="server" SelectRow="10" SelectLength="20" /></ul>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
