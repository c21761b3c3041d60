<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.job.Zp_List" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>招聘信息 <%=titlestr%></title>
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<div>当前位置：<a href="/Index.aspx">首页</a> &gt; <a href="/Job/Job.aspx">人才</a> &gt; 招聘信息
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="发布招聘" OnClick="ImageButton1_Click" /></div>
<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPreRender="EzBaseDataGrid1_PreRender">
<Columns><asp:TemplateColumn HeaderText="职位名称"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# Eval("JobTitle") %>' /><asp:Label ID="Label2" runat="server" Visible="false" Text='<%# Eval("JobID") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="招聘单位"><ItemTemplate><asp:HyperLink ID="HyperLink2" runat="server" Target="_blank" Text='<%# Eval("CompanyName") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# Eval("UserName") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="招聘人数"><ItemTemplate><asp:Label ID="Label4" runat="server" Text='<%# Eval("JobNum") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="工作地点"><ItemTemplate><asp:Label ID="Label5" runat="server" Text='<%# Eval("JobAddress") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="更新日期"><ItemTemplate><asp:Label ID="Label6" runat="server" Text='<%# Eval("UpdateDate") %>' /></ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid>
<uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" SelectRow="10" SelectLength="20" IsRecommend="3" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
