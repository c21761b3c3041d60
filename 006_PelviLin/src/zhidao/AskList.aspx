<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.AskList" %>
<%@ Register TagPrefix="uc" TagName="AskHeader" Src="~/zhidao/AskHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="HotQuestion" Src="~/zhidao/MyControl/HotQuestion.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>搜索问题 <%=titlestr%></title>
</head>
<body>
<form id="form1" runat="server">
<uc:AskHeader ID="AskHeader1" runat="server" />
<div><asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click"><span id="R1">已解决问题</span></asp:LinkButton> <asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click"><span id="R0">待解决问题</span></asp:LinkButton> 共找到 <asp:Literal ID="Literal1" runat="server" /> 个问题</div>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><p>·<asp:Literal ID="Literal2" runat="server" Text='<%# Eval("AskTitle") %>' /> <%# Eval("UserName") %> <%# Eval("BeginDate", "{0:yyyy-MM-dd}") %><br /><%# Server.HtmlEncode(Convert.ToString(Eval("Answer"))) %><asp:Literal ID="Literal7" runat="server" Visible="false" Text='<%# Eval("AskId") %>' /></p></ItemTemplate></asp:Repeater>
<asp:Panel ID="Panel3" runat="server"><asp:Literal ID="Literal6" runat="server" /><asp:LinkButton ID="LBtfir" runat="server" OnClick="LBtfir_Click">首页</asp:LinkButton> <asp:LinkButton ID="LBtpre" runat="server" OnClick="LBtpre_Click">上一页</asp:LinkButton> <asp:LinkButton ID="LBtnex" runat="server" OnClick="LBtnex_Click">下一页</asp:LinkButton> <asp:LinkButton ID="LBtlast" runat="server" OnClick="LBtlast_Click">尾页</asp:LinkButton>
转到 <asp:TextBox ID="TextBox1" runat="server" Width="30" /> 页 <asp:ImageButton ID="ImageButton5" runat="server" AlternateText="GO" OnClick="Go_TO_Click" /></asp:Panel>
<h4>热点问题</h4><ul><uc:HotQuestion ID="HotQuestion1" runat="server" SelectRow="10" SelectLength="20" /></ul>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
