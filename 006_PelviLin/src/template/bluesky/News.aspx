<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.template.bluesky.News" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>公司新闻</title>
<script type="text/javascript">function Change(o){if(o)o.style.fontWeight="bold";}</script>
</head>
<body>
<form id="form1" runat="server">
<div><a id="Index" href="/<%:UserName%><%=HRhtml%>">首页</a> | <a id="Company" href="/template/bluesky/Company.aspx?CompanyId=<%:UserName%>">公司介绍</a> | <a id="Product" href="/Product/<%:UserName%><%=HRhtml%>">产品展示</a> | <a id="News" href="/template/bluesky/News.aspx?CompanyId=<%:UserName%>">公司新闻</a> | <a id="Job" href="/template/bluesky/Job.aspx?CompanyId=<%:UserName%>">招聘信息</a> | <a id="Company_show" href="/template/bluesky/company_show.aspx?CompanyId=<%:UserName%>">公司相册</a> | <a id="Honor" href="/template/bluesky/honor.aspx?CompanyId=<%:UserName%>">荣誉证书</a> | <a id="Contact" href="/Contact/<%:UserName%><%=HRhtml%>">联系方式</a> | <a id="Guestbook" href="/Guestbook/<%:UserName%><%=HRhtml%>">留言</a></div>
<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
<Columns><asp:TemplateColumn HeaderText="标题"><ItemTemplate><asp:HyperLink ID="HyperLink3" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem,"NewsTitle") %>' /><asp:Label ID="Label2" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem,"NewsId") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="日期"><ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"CreateDate") %>' /></ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid>
</form>
</body>
</html>
