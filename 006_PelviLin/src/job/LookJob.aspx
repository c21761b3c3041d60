<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.job.LookJob" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>求职登记</title>
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<div>当前位置：<a href="/Index.aspx">首页</a> &gt; <a href="/Job/Job.aspx">人才</a> &gt; 求职登记
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="发布招聘" OnClick="ImageButton1_Click" CausesValidation="false" /></div>
<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_PersonUser">
<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="PersonId" ColumnType="Number" Visible="false" /><ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="State" ColumnType="Number" Visible="false" />
<table>
<tr><td>用户名：</td><td><ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="UserName" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="BaseTextBox1" ErrorMessage="请输入用户名" /></td></tr>
<tr><td>真实姓名：</td><td><ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="RealName" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="BaseTextBox2" ErrorMessage="请输入真实姓名" /></td></tr>
<tr><td>性别：</td><td><ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="Sex" ColumnType="String"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="Sex" Text="男" ControlValue="男" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="Sex" Text="女" ControlValue="女" /></ez:BaseRadioButtonGroup></td></tr>
<tr><td>年龄：</td><td><ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="Age" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="BaseTextBox3" ErrorMessage="请输入年龄" /></td></tr>
<tr><td>学历：</td><td><ez:BaseDropDownList ID="BaseDropDownList1" runat="server" ColumnName="Education"><asp:ListItem>初中</asp:ListItem><asp:ListItem>高中</asp:ListItem><asp:ListItem>中专</asp:ListItem><asp:ListItem>大专</asp:ListItem><asp:ListItem Selected="true">本科</asp:ListItem><asp:ListItem>硕士</asp:ListItem><asp:ListItem>博士</asp:ListItem></ez:BaseDropDownList></td></tr>
<tr><td>毕业院校：</td><td><ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="School" /></td></tr>
<tr><td>所学专业：</td><td><ez:BaseTextBox ID="BaseTextBox5" runat="server" ColumnName="Speciality" /></td></tr>
<tr><td>工作经验：</td><td><ez:BaseTextBox ID="BaseTextBox6" runat="server" ColumnName="WorkYear" /></td></tr>
<tr><td>求职岗位：</td><td><ez:BaseTextBox ID="BaseTextBox7" runat="server" ColumnName="ForPost" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="BaseTextBox7" ErrorMessage="请输入求职岗位" /></td></tr>
<tr><td>联系电话：</td><td><ez:BaseTextBox ID="BaseTextBox8" runat="server" ColumnName="Tel" /><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="BaseTextBox8" ErrorMessage="请输入联系电话" /></td></tr>
<tr><td>手机：</td><td><ez:BaseTextBox ID="BaseTextBox9" runat="server" ColumnName="Phone" /></td></tr>
<tr><td>电子邮件：</td><td><ez:BaseTextBox ID="BaseTextBox10" runat="server" ColumnName="Email" /><asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="BaseTextBox10" ErrorMessage="请输入电子邮件" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="BaseTextBox10" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确" /></td></tr>
<tr><td>联系地址：</td><td><ez:BaseTextBox ID="BaseTextBox11" runat="server" ColumnName="Address" /></td></tr>
<tr><td>个人简历：</td><td><ez:MuliteTextBox ID="MuliteTextBox1" runat="server" ColumnName="Content" TextMode="MultiLine" Rows="8" Columns="60" /><asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="MuliteTextBox1" ErrorMessage="请输入个人简历" /></td></tr>
<tr><td>验证码：</td><td><asp:TextBox ID="TextBox1" runat="server" Width="40" /><asp:Image ID="Image1" runat="server" ImageUrl="/Member/ValidCode.aspx" /><asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入验证码" /></td></tr>
</table>
<q:SaveButton ID="SaveButton1" runat="server" Text="提交" OnClick="SaveButton1_Click" />
</q:SystemPanel>
<uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" SelectRow="10" SelectLength="20" IsRecommend="3" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
