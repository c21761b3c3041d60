<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.template.bluesky.Guestbook" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>留言</title>
<script type="text/javascript">function Change(o){if(o)o.style.fontWeight="bold";}</script>
</head>
<body>
<form id="form1" runat="server">
<div><a id="Index" href="/<%:UserName%><%=HRhtml%>">首页</a> | <a id="Company" href="/template/bluesky/Company.aspx?CompanyId=<%:UserName%>">公司介绍</a> | <a id="Product" href="/Product/<%:UserName%><%=HRhtml%>">产品展示</a> | <a id="News" href="/template/bluesky/News.aspx?CompanyId=<%:UserName%>">公司新闻</a> | <a id="Job" href="/template/bluesky/Job.aspx?CompanyId=<%:UserName%>">招聘信息</a> | <a id="Company_show" href="/template/bluesky/company_show.aspx?CompanyId=<%:UserName%>">公司相册</a> | <a id="Honor" href="/template/bluesky/honor.aspx?CompanyId=<%:UserName%>">荣誉证书</a> | <a id="Contact" href="/Contact/<%:UserName%><%=HRhtml%>">联系方式</a> | <a id="Guestbook" href="/Guestbook/<%:UserName%><%=HRhtml%>">留言</a></div>
<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_Message">
<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="MessageID" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="UserId" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="MessageType" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="CreateDate" ColumnType="DateTime" Visible="false" /><ez:BaseLabel ID="BaseLabel5" runat="server" ColumnName="ForUserId" ColumnType="Number" Visible="false" />
<table>
<tr><td>主题：</td><td><ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="MessageTitle" Width="300" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="BaseTextBox1" ErrorMessage="请输入主题" /></td></tr>
<tr><td>内容：</td><td><ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="MessageContent" TextMode="MultiLine" Rows="6" Columns="60" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="BaseTextBox2" ErrorMessage="请输入内容" /></td></tr>
<tr><td>公司名称：</td><td><ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="CompanyName" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="BaseTextBox3" ErrorMessage="请输入公司名称" /></td></tr>
<tr><td>电话：</td><td><ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="Tel" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="BaseTextBox4" ErrorMessage="请输入电话" /></td></tr>
<tr><td>联系人：</td><td><ez:BaseTextBox ID="BaseTextBox5" runat="server" ColumnName="RealName" /><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="BaseTextBox5" ErrorMessage="请输入联系人" /></td></tr>
<tr><td>传真：</td><td><ez:BaseTextBox ID="BaseTextBox6" runat="server" ColumnName="fax" /></td></tr>
<tr><td>电子邮件：</td><td><ez:BaseTextBox ID="BaseTextBox7" runat="server" ColumnName="Email" /><asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="BaseTextBox7" ErrorMessage="请输入电子邮件" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="BaseTextBox7" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确" /></td></tr>
<tr><td>网址：</td><td><ez:BaseTextBox ID="BaseTextBox8" runat="server" ColumnName="WebSite" /></td></tr>
<tr><td>验证码：</td><td><ez:BaseTextBox ID="BaseTextBox9" runat="server" Width="40" /><asp:Image ID="Image1" runat="server" ImageUrl="/Member/ValidCode.aspx" /><asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="BaseTextBox9" ErrorMessage="请输入验证码" /></td></tr>
</table>
<q:SaveButton ID="SaveButton1" runat="server" Text="提交留言" OnClick="SaveButton1_Click1" />
</q:SystemPanel>
</form>
</body>
</html>
