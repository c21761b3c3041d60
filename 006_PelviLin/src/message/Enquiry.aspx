<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.message.Enquiry" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>询价</title>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td rowspan="5"><asp:Image ID="Image2" runat="server" ImageUrl="/images/nopic3.gif" Width="100" /></td><td>产品：<asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" /></td></tr>
<tr><td>价格：<asp:Label ID="Label1" runat="server" /><asp:Label ID="Label2" runat="server" /></td></tr>
<tr><td>计量单位：<asp:Label ID="Label3" runat="server" /> 最小起订量：<asp:Label ID="Label4" runat="server" /></td></tr>
<tr><td>供货总量：<asp:Label ID="Label5" runat="server" /></td></tr>
<tr><td>联系人：<asp:HyperLink ID="HyperLink2" runat="server" Target="_blank" /></td></tr>
</table>
<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_Message">
<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="MessageID" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="ObjectId" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="MessageType" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="UserId" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel5" runat="server" ColumnName="CompanyName" Visible="false" /><ez:BaseLabel ID="BaseLabel6" runat="server" ColumnName="ForUserId" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel7" runat="server" ColumnName="ForUserName" Visible="false" /><ez:BaseLabel ID="BaseLabel8" runat="server" ColumnName="ForCompanyName" Visible="false" />
<table>
<tr><td>主题：</td><td><ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="MessageTitle" Width="300" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="BaseTextBox1" ErrorMessage="请输入主题" /></td></tr>
<tr><td>希望了解：</td><td><ez:BaseCheckBox ID="BaseCheckBox1" runat="server" ColumnName="AskPrice" ColumnType="Number" ControlValue="1" Text="单价" /><ez:BaseCheckBox ID="BaseCheckBox2" runat="server" ColumnName="AskStyle" ColumnType="Number" ControlValue="1" Text="产品规格、型号" /><ez:BaseCheckBox ID="BaseCheckBox3" runat="server" ColumnName="AskBuild" ColumnType="Number" ControlValue="1" Text="原产地" /><ez:BaseCheckBox ID="BaseCheckBox4" runat="server" ColumnName="AskExample" ColumnType="Number" ControlValue="1" Text="能否提供样品" /><ez:BaseCheckBox ID="BaseCheckBox5" runat="server" ColumnName="AskOrderNum" ColumnType="Number" ControlValue="1" Text="最小订货量" /><br />
<ez:BaseCheckBox ID="BaseCheckBox6" runat="server" ColumnName="AskSendDate" ColumnType="Number" ControlValue="1" Text="交货期" /><ez:BaseCheckBox ID="BaseCheckBox7" runat="server" ColumnName="AskAbility" ColumnType="Number" ControlValue="1" Text="供货能力" /><ez:BaseCheckBox ID="BaseCheckBox8" runat="server" ColumnName="AskPacking" ColumnType="Number" ControlValue="1" Text="包装方式" /><ez:BaseCheckBox ID="BaseCheckBox9" runat="server" ColumnName="AskSQA" ColumnType="Number" ControlValue="1" Text="质量/安全认证" /></td></tr>
<tr><td>订购总量：</td><td><ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="OrderAll" /></td></tr>
<tr><td>要求价格：</td><td><ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="RequstPrice" /></td></tr>
<tr><td>内容：</td><td><ez:MuliteTextBox ID="MuliteTextBox1" runat="server" ColumnName="MessageContent" TextMode="MultiLine" Rows="6" Columns="60" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="MuliteTextBox1" ErrorMessage="请输入内容" /></td></tr>
<tr><td>验证码：</td><td><ez:BaseTextBox ID="BaseTextBox4" runat="server" Width="40" /><asp:Image ID="Image1" runat="server" ImageUrl="/Member/ValidCode.aspx" /></td></tr>
</table>
<q:SaveButton ID="SaveButton1" runat="server" Text="发送" OnClick="SaveButton1_Click" />
</q:SystemPanel>
</form>
</body>
</html>
