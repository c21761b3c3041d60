<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.template.bluesky.Product" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>产品展示</title>
<script type="text/javascript">function Change(o){if(o)o.style.fontWeight="bold";}</script>
</head>
<body>
<form id="form1" runat="server">
<div><a id="Index" href="/<%:UserName%><%=HRhtml%>">首页</a> | <a id="Company" href="/template/bluesky/Company.aspx?CompanyId=<%:UserName%>">公司介绍</a> | <a id="Product" href="/Product/<%:UserName%><%=HRhtml%>">产品展示</a> | <a id="News" href="/template/bluesky/News.aspx?CompanyId=<%:UserName%>">公司新闻</a> | <a id="Job" href="/template/bluesky/Job.aspx?CompanyId=<%:UserName%>">招聘信息</a> | <a id="Company_show" href="/template/bluesky/company_show.aspx?CompanyId=<%:UserName%>">公司相册</a> | <a id="Honor" href="/template/bluesky/honor.aspx?CompanyId=<%:UserName%>">荣誉证书</a> | <a id="Contact" href="/Contact/<%:UserName%><%=HRhtml%>">联系方式</a> | <a id="Guestbook" href="/Guestbook/<%:UserName%><%=HRhtml%>">留言</a></div>
<asp:DataList ID="DataList1" runat="server" RepeatColumns="5"><ItemTemplate><asp:Label ID="Label2" runat="server" /><br /><asp:HyperLink ID="HyperLink3" runat="server" Target="_blank" Text='<%# DataBinder.Eval(Container.DataItem,"WareTitle") %>' /><br />价格：<asp:Label ID="Label5" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"Price") %>' /><asp:Label ID="Label3" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem,"ImageName1") %>' /><asp:Label ID="Label4" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem,"WareId") %>' /></ItemTemplate></asp:DataList>
<asp:Panel ID="Panel1" runat="server">共<asp:Label ID="lblRecordCount" runat="server" />条 第<asp:Label ID="lblCurrentPage" runat="server" />/<asp:Label ID="LabelPageCount" runat="server" />页<asp:Label ID="lblPageCount" runat="server" />
<asp:HyperLink ID="lnkhead" runat="server" Text="首页" /> <asp:HyperLink ID="lnkPrev" runat="server" Text="上一页" /> <asp:HyperLink ID="lnkNext" runat="server" Text="下一页" /> <asp:HyperLink ID="lnklast" runat="server" Text="末页" />
<asp:TextBox ID="TextBox1" runat="server" Width="30" /><asp:HyperLink ID="lnkGo" runat="server" Visible="false" /><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="转到" OnClick="Go_TO_Click" /></asp:Panel>
</form>
</body>
</html>
