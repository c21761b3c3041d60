<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.job.Qz_List" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>求职信息</title>
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<div>当前位置：<a href="/Index.aspx">首页</a> &gt; <a href="/Job/Job.aspx">人才</a> &gt; 求职信息
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="发布招聘" OnClick="ImageButton1_Click" /> <a href="LookJob.aspx">求职登记</a></div>
<ez:EzBaseDataGrid ID="EzBaseDataGrid2" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPreRender="EzBaseDataGrid2_PreRender">
<Columns><asp:TemplateColumn HeaderText="求职岗位"><ItemTemplate><asp:HyperLink ID="HyperLink3" runat="server" Target="_blank" Text='<%# Eval("ForPost") %>' /><asp:Label ID="Label1" runat="server" Visible="false" Text='<%# Eval("PersonId") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="姓名"><ItemTemplate><%# Eval("RealName") %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="登记日期"><ItemTemplate><asp:Label ID="Label7" runat="server" Text='<%# Eval("CreateDate") %>' /></ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid>
<uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" SelectRow="10" SelectLength="20" IsRecommend="3" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
