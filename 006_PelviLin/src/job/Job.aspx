<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.job.Job" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>人才 <%= titlestr %></title>
<meta name="keywords" content="<%= keywordstr %>" />
<meta name="description" content="<%= descriptionstr %>" />
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="发布招聘/求职" OnClick="ImageButton1_Click" /> <a href="/job/LookJob.aspx">个人求职登记</a>
<h3>最新招聘 <a href="/job/Zp_List.aspx">更多</a></h3>
<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
<Columns><asp:TemplateColumn HeaderText="职位"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# Eval("JobTitle") %>' /><asp:Label ID="Label2" runat="server" Visible="false" Text='<%# Eval("JobID") %>' /><asp:Label ID="Label5" runat="server" Visible="false" Text='<%# Eval("JobTitle") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="招聘单位"><ItemTemplate><asp:HyperLink ID="HyperLink2" runat="server" Target="_blank" Text='<%# Eval("CompanyName") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# Eval("UserName") %>' /><asp:Label ID="Label4" runat="server" Visible="false" Text='<%# Eval("Template") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="更新日期"><ItemTemplate><asp:Label ID="Label6" runat="server" Text='<%# Eval("UpdateDate") %>' /></ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid>
<h3>最新求职 <a href="/job/Qz_List.aspx">更多</a></h3>
<ez:EzBaseDataGrid ID="EzBaseDataGrid2" runat="server" AutoGenerateColumns="false" OnPageNavigate="EzBaseDataGrid2_PageNavigate">
<Columns><asp:TemplateColumn HeaderText="求职意向"><ItemTemplate><asp:HyperLink ID="HyperLink3" runat="server" Target="_blank" Text='<%# Eval("ForPost") %>' /><asp:Label ID="Label1" runat="server" Visible="false" Text='<%# Eval("PersonId") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="姓名"><ItemTemplate><%# Eval("RealName") %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="登记日期"><ItemTemplate><asp:Label ID="Label7" runat="server" Text='<%# Eval("CreateDate") %>' /></ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid>
<h3>行业资讯</h3><ul><uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" IsRecommend="3" SelectRow="10" SelectLength="20" /></ul>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
