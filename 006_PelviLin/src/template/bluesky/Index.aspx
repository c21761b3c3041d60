<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.template.bluesky.Index" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>公司网站</title>
<script type="text/javascript">function Change(o){if(o)o.style.fontWeight="bold";}</script>
</head>
<body>
<form id="form1" runat="server">
<div><a id="Index" href="/<%:UserName%><%=HRhtml%>">首页</a> | <a id="Company" href="/template/bluesky/Company.aspx?CompanyId=<%:UserName%>">公司介绍</a> | <a id="Product" href="/Product/<%:UserName%><%=HRhtml%>">产品展示</a> | <a id="News" href="/template/bluesky/News.aspx?CompanyId=<%:UserName%>">公司新闻</a> | <a id="Job" href="/template/bluesky/Job.aspx?CompanyId=<%:UserName%>">招聘信息</a> | <a id="Company_show" href="/template/bluesky/company_show.aspx?CompanyId=<%:UserName%>">公司相册</a> | <a id="Honor" href="/template/bluesky/honor.aspx?CompanyId=<%:UserName%>">荣誉证书</a> | <a id="Contact" href="/Contact/<%:UserName%><%=HRhtml%>">联系方式</a> | <a id="Guestbook" href="/Guestbook/<%:UserName%><%=HRhtml%>">留言</a></div>
<h2><asp:Label ID="Label1" runat="server" /></h2>
<asp:Image ID="Image1" runat="server" Width="150" />
<ez:MuliteLabel ID="MuliteLabel1" runat="server" />
<h3><asp:Label ID="Label6" runat="server" /></h3>
<asp:DataList ID="DataList2" runat="server" RepeatColumns="4"><ItemTemplate><asp:Label ID="Label2" runat="server" /><br /><asp:HyperLink ID="HyperLink3" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem,"WareTitle") %>' /><br />价格：<asp:Label ID="Label5" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"Price") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem,"ImageName1") %>' /><asp:Label ID="Label4" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem,"WareId") %>' /></ItemTemplate></asp:DataList>
<h3>最新产品</h3>
<asp:DataList ID="DataList1" runat="server" RepeatColumns="5"><ItemTemplate><asp:Label ID="Label2" runat="server" /><br /><asp:HyperLink ID="HyperLink3" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem,"WareTitle") %>' /><br />价格：<asp:Label ID="Label5" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"Price") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem,"ImageName1") %>' /><asp:Label ID="Label4" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem,"WareId") %>' /></ItemTemplate></asp:DataList>
</form>
</body>
</html>
