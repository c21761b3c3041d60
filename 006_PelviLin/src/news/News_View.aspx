<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.news.News_View" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="NewsHeader" Src="~/news/NewsHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoIndexNews" Src="~/UserControl/AutoIndexNews.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%=NewsTitle%><%=titlestr%></title>
<meta name="keywords" content="<%=keywordstr%>" />
<meta name="description" content="<%=descriptionstr%>" />
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:NewsHeader ID="NewsHeader1" runat="server" />
<uc:AutoIndexNews ID="AutoIndexNews1" runat="server" SelectRow="10" />
<div>当前位置：<a href="/Index.aspx">首页</a> &gt; <a href="/News/News.aspx">资讯</a> &gt; <asp:HyperLink ID="HyperLink1" runat="server" /> &gt; <asp:HyperLink ID="HyperLink2" runat="server" /></div>
<h1><ez:BaseLabel ID="BaseLabel1" runat="server" /></h1>
<div>时间：<ez:BaseLabel ID="BaseLabel3" runat="server" /> 来源：<ez:BaseLabel ID="BaseLabel4" runat="server" /> 浏览次数：<ez:BaseLabel ID="BaseLabel2" runat="server" /></div>
<asp:Image ID="Image1" runat="server" />
<div><ez:BaseLabel ID="BaseLabel5" runat="server" /></div>
<asp:Panel ID="Panel1" runat="server">共 <asp:Label ID="lblPageCount" runat="server" /> 页 第 <asp:Label ID="lblCurrentPage" runat="server" /> 页
<asp:HyperLink ID="lnkhead" runat="server" Text="首页" /> <asp:HyperLink ID="lnkPrev" runat="server" Text="上一页" /> <asp:HyperLink ID="lnkNext" runat="server" Text="下一页" /> <asp:HyperLink ID="lnklast" runat="server" Text="末页" />
转到 <asp:TextBox ID="TextBox1" runat="server" Width="30" /> 页 <q:MyImageButton ID="Go_TO" runat="server" AlternateText="GO" OnClick="Go_TO_Click" /><asp:HyperLink ID="lnkGo" runat="server" Visible="false" /><asp:Label ID="LabelPageCount" runat="server" Visible="false" /></asp:Panel>
<div>上一篇：<asp:Literal ID="Literal1" runat="server" /> 下一篇：<asp:Literal ID="Literal2" runat="server" /></div>
<div>相关新闻：<ul><asp:Literal ID="Literal3" runat="server" /></ul></div>
<div id="Say" runat="server">网友评论（<asp:Label ID="Label4" runat="server" />）
<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" ShowHeader="false" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
<Columns><asp:TemplateColumn><ItemTemplate><%# Eval("Username") %> <%# Eval("AddDate") %><br /><asp:Label ID="Label3" runat="server" Text='<%# Eval("SayContent") %>' /></ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid></div>
<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_Comment">
发表评论<br />用户名：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="Username" />
密码：<ez:BaseTextBox ID="BaseTextBox2" runat="server" TextMode="Password" />
<asp:CheckBox ID="CheckBox1" runat="server" Text="匿名发表" /><br />
<ez:MuliteTextBox ID="MuliteTextBox1" runat="server" ColumnName="SayContent" TextMode="MultiLine" Rows="5" Columns="60" /><br />
<ez:BaseLabel ID="BaseLabel6" runat="server" ColumnName="Id" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel7" runat="server" ColumnName="ObjectId" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel8" runat="server" ColumnName="ObjectName" Visible="false" /><ez:BaseLabel ID="BaseLabel9" runat="server" ColumnName="SayType" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel10" runat="server" ColumnName="AddDate" ColumnType="DateTime" Visible="false" />
<q:SaveButton ID="SaveButton1" runat="server" Text="发表评论" OnClick="SaveButton1_Click" />
</q:SystemPanel>
<uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" SelectRow="10" SelectLength="20" IsRecommend="4" />
<uc:AutoNews ID="AutoNews2" runat="server" NewsClassID="2" SelectRow="10" SelectLength="20" IsRecommend="3" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
