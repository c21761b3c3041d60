<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.RecommendAsk" %>
<%@ Register TagPrefix="uc" TagName="AskHeader" Src="~/zhidao/AskHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="HotQuestion" Src="~/zhidao/MyControl/HotQuestion.ascx" %>
<html>
<head id="Head1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>推荐问题</title>
</head>
<body>
<form id="form1" runat="server">
<uc:AskHeader ID="AskHeader1" runat="server" />
<h3>推荐问题</h3>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><p><asp:Literal ID="Literal9" runat="server" /><asp:Literal ID="Literal10" runat="server" /><asp:Literal ID="Literal11" runat="server" />·<asp:Literal ID="Literal1" runat="server" Text='<%# Eval("AskTitle") %>' /> [<asp:Literal ID="Literal4" runat="server" Text='<%# Eval("Name") %>' />] <asp:Literal ID="Literal7" runat="server" />回答 <asp:Literal ID="Literal8" runat="server" Visible="false" /><asp:Literal ID="Literal3" runat="server" Visible="false" Text='<%# Eval("Add_Cents") %>' /> <%# Eval("BeginDate", "{0:yyyy-MM-dd}") %><asp:Literal ID="Literal5" runat="server" Visible="false" Text='<%# Eval("AskId") %>' /></p></ItemTemplate></asp:Repeater>
<asp:Panel ID="Panel3" runat="server"><asp:Literal ID="Literal6" runat="server" /><asp:LinkButton ID="LBtfir" runat="server" OnClick="LBtfir_Click">首页</asp:LinkButton> <asp:LinkButton ID="LBtpre" runat="server" OnClick="LBtpre_Click">上一页</asp:LinkButton> <asp:LinkButton ID="LBtnex" runat="server" OnClick="LBtnex_Click">下一页</asp:LinkButton> <asp:LinkButton ID="LBtlast" runat="server" OnClick="LBtlast_Click">尾页</asp:LinkButton>
转到 <asp:TextBox ID="TextBox1" runat="server" Width="30" /> 页 <asp:ImageButton ID="ImageButton5" runat="server" AlternateText="GO" OnClick="Go_TO_Click" /></asp:Panel>
<h4>热点问题</h4><ul><uc:HotQuestion ID="HotQuestion1" runat="server" SelectRow="10" SelectLength="20" /></ul>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
