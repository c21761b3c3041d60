<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.Include.WareHead" %>
<div><a href="/Index.aspx">首页</a> <a href="/sell/Sell.aspx">供应</a> <a href="/buy/Buy.aspx">求购</a> <a href="/company/Company.aspx">企业</a> <a href="/news/News.aspx">资讯</a>
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="会员登录" OnClick="ImageButton1_Click" /> <a href="/Member/reg.aspx">免费注册</a> <%= HighMember %> 客服热线：<%= HotTel %>
<asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">收藏此信息</asp:LinkButton></div>
