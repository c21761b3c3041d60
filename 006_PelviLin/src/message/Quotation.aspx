<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.message.Quotation" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>报价</title>
</head>
<body>
<form id="form1" runat="server">
<div>求购信息：<asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" /></div>
<q:SystemPanel ID="SystemPanel2" runat="server" TableName="HR_Message">
<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="MessageID" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="UserID" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="ForUserId" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="ForUserName" Visible="false" /><ez:BaseLabel ID="BaseLabel5" runat="server" ColumnName="MessageType" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel6" runat="server" ColumnName="ObjectId" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel7" runat="server" ColumnName="CompanyName" Visible="false" /><ez:BaseLabel ID="BaseLabel8" runat="server" ColumnName="ForCompanyName" Visible="false" />
<table>
<tr><td>主题：</td><td><ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="MessageTitle" Width="300" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="BaseTextBox1" ErrorMessage="请输入主题" /></td></tr>
<tr><td>报价：</td><td><ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="RequstPrice" /></td></tr>
<tr><td>内容：</td><td><ez:MuliteTextBox ID="MuliteTextBox1" runat="server" ColumnName="MessageContent" TextMode="MultiLine" Rows="6" Columns="60" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="MuliteTextBox1" ErrorMessage="请输入内容" /></td></tr>
</table>
</q:SystemPanel>
<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_CompanyInfor">
<ez:BaseLabel ID="BaseLabel9" runat="server" ColumnName="UserId" ColumnType="Number" Visible="false" /><ez:BaseTextBox ID="BaseTextBox8" runat="server" ColumnName="Tel" Visible="false" />
<table>
<tr><td>公司名称：</td><td><ez:BaseTextBox ID="BaseTextBox6" runat="server" ColumnName="CompanyName" Width="300" /></td></tr>
<tr><td>联系人：</td><td><ez:BaseTextBox ID="BaseTextBox7" runat="server" ColumnName="RealName" />
<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="Sex" ColumnType="String"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="Sex" Text="先生" ControlValue="先生" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="Sex" Text="女士" ControlValue="女士" /></ez:BaseRadioButtonGroup></td></tr>
<tr><td>电话：</td><td><ez:BaseTextBox ID="BaseTextBox3" runat="server" Width="40" />-<ez:BaseTextBox ID="BaseTextBox4" runat="server" Width="40" />-<ez:BaseTextBox ID="BaseTextBox5" runat="server" Width="100" />（国家-区号-号码）</td></tr>
</table>
</q:SystemPanel>
<q:SaveButton ID="SaveButton1" runat="server" Text="发送" OnClick="SaveButton1_Click" />
</form>
</body>
</html>
