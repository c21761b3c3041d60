<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.Ask_AddCents" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>提高悬赏</title>
</head>
<body>
<form id="form1" runat="server">
<p>问题：<asp:Literal ID="Literal1" runat="server" /></p>
<p>目前悬赏分：<asp:Literal ID="Literal2" runat="server" /> 您的积分：<asp:Literal ID="Literal3" runat="server" /></p>
<p>悬赏分提高到：<asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>5</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>80</asp:ListItem><asp:ListItem>100</asp:ListItem></asp:DropDownList>
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" /></p>
</form>
</body>
</html>
