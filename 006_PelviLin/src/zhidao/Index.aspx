<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.Index" %>
<%@ Register TagPrefix="uc" TagName="AskHeader" Src="~/zhidao/AskHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<%@ Register TagPrefix="uc" TagName="NoResolved" Src="MyControl/NoResolved.ascx" %>
<%@ Register TagPrefix="uc" TagName="Resolved" Src="MyControl/Resolved.ascx" %>
<%@ Register TagPrefix="uc" TagName="RecommendAsk" Src="MyControl/RecommendAsk.ascx" %>
<%@ Register TagPrefix="uc" TagName="AskClassControl" Src="MyControl/AskClassControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="AskCentsOrder" Src="MyControl/AskCentsOrder.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoAskHelp" Src="MyControl/AutoAskHelp.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%=titlestr%>专家智道_问答系统_电子商务智道</title>
<meta name="description" content="<%=descriptionstr%>" />
<meta name="keywords" content="<%=keywordstr%>,智道，电子商务智道，智道专业知识" />
</head>
<body>
<form id="form1" runat="server">
<uc:AskHeader ID="AskHeader1" runat="server" />
<table width="950" align="center">
<tr><td width="200" valign="top">
<h4>问题分类</h4><uc:AskClassControl ID="AskClassControl1" runat="server" />
<h4>待解决问题</h4><ul><uc:NoResolved ID="NoResolved1" runat="server" SelectRow="10" SelectLength="24" /></ul>
<h4>智道帮助</h4><ul><uc:AutoAskHelp ID="AutoAskHelp1" runat="server" HelpClassID="1" SelectRow="8" SelectLength="24" /></ul></td>
<td width="556" valign="top">
<p><asp:Literal ID="Literal1" runat="server" /> 问题已经解决　<asp:Literal ID="Literal2" runat="server" /> 问题正在等待您来回答</p>
<h4>积分排行</h4><ul><uc:AskCentsOrder ID="AskCentsOrder1" runat="server" SelectRow="10" SelectLength="20" /></ul>
<h4>智道资讯</h4><ul><uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" IsRecommend="3" SelectRow="10" SelectLength="20" /></ul></td>
<td width="190" valign="top">
<h4>推荐问题</h4><ul><uc:RecommendAsk ID="RecommendAsk1" runat="server" SelectRow="10" SelectLength="24" /></ul>
<h4>已解决问题</h4><ul><uc:Resolved ID="Resolved1" runat="server" SelectRow="10" SelectLength="24" /></ul></td></tr>
</table>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
