<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.template.bluesky.Contact" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>联系方式</title>
<script type="text/javascript">function Change(o){if(o)o.style.fontWeight="bold";}</script>
</head>
<body>
<form id="form1" runat="server">
<div><a id="Index" href="/<%:UserName%><%=HRhtml%>">首页</a> | <a id="Company" href="/template/bluesky/Company.aspx?CompanyId=<%:UserName%>">公司介绍</a> | <a id="Product" href="/Product/<%:UserName%><%=HRhtml%>">产品展示</a> | <a id="News" href="/template/bluesky/News.aspx?CompanyId=<%:UserName%>">公司新闻</a> | <a id="Job" href="/template/bluesky/Job.aspx?CompanyId=<%:UserName%>">招聘信息</a> | <a id="Company_show" href="/template/bluesky/company_show.aspx?CompanyId=<%:UserName%>">公司相册</a> | <a id="Honor" href="/template/bluesky/honor.aspx?CompanyId=<%:UserName%>">荣誉证书</a> | <a id="Contact" href="/Contact/<%:UserName%><%=HRhtml%>">联系方式</a> | <a id="Guestbook" href="/Guestbook/<%:UserName%><%=HRhtml%>">留言</a></div>
<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_CompanyInfor">
公司名称：<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="CompanyName" /><br />
联系人：<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="RealName" /><br />
地址：<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="Address" /><br />
电话：<ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="Tel" /><br />
传真：<ez:BaseLabel ID="BaseLabel5" runat="server" ColumnName="Fax" /><br />
手机：<ez:BaseLabel ID="BaseLabel6" runat="server" ColumnName="Phone" /><br />
电子邮件：<ez:BaseLabel ID="BaseLabel7" runat="server" ColumnName="Email" /><br />
网址：<asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" />
</q:SystemPanel>
</form>
</body>
</html>
