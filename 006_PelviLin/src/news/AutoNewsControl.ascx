<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.news.AutoNewsControl" %>
<b><asp:Literal ID="Literal1" runat="server" /></b><br /><asp:Literal ID="Literal2" runat="server" /><br /><asp:Literal ID="Literal3" runat="server" />
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><li><asp:Literal ID="Literal4" runat="server" Text='<%# Eval("NewsTitle") %>' /> <asp:Literal ID="Literal6" runat="server" Visible="false" Text='<%# Eval("date2") %>' /><asp:Literal ID="Literal5" runat="server" Visible="false" Text='<%# Eval("NewsId") %>' /></li></ItemTemplate></asp:Repeater>
