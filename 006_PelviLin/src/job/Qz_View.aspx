<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.job.Qz_View" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>求职信息</title>
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<div>当前位置：<a href="/Index.aspx">首页</a> &gt; <a href="/Job/Job.aspx">人才</a> &gt; <a href="/Job/Qz_List.aspx">求职信息</a></div>
<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_PersonUser">
<table>
<tr><td>求职岗位：</td><td><ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="ForPost" /></td></tr>
<tr><td>姓名：</td><td><ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="RealName" /></td></tr>
<tr><td>性别：</td><td><ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="Sex" /></td></tr>
<tr><td>年龄：</td><td><ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="Age" /></td></tr>
<tr><td>学历：</td><td><ez:BaseLabel ID="BaseLabel5" runat="server" ColumnName="Education" /></td></tr>
<tr><td>毕业院校：</td><td><ez:BaseLabel ID="BaseLabel6" runat="server" ColumnName="School" /></td></tr>
<tr><td>所学专业：</td><td><ez:BaseLabel ID="BaseLabel7" runat="server" ColumnName="Speciality" /></td></tr>
<tr><td>工作经验：</td><td><ez:BaseLabel ID="BaseLabel8" runat="server" ColumnName="WorkYear" /></td></tr>
<tr><td>联系电话：</td><td><ez:BaseLabel ID="BaseLabel9" runat="server" ColumnName="Tel" /></td></tr>
<tr><td>手机：</td><td><ez:BaseLabel ID="BaseLabel10" runat="server" ColumnName="Phone" /></td></tr>
<tr><td>电子邮件：</td><td><ez:BaseLabel ID="BaseLabel11" runat="server" ColumnName="Email" /></td></tr>
<tr><td>联系地址：</td><td><ez:BaseLabel ID="BaseLabel12" runat="server" ColumnName="Address" /></td></tr>
<tr><td>登记日期：</td><td><ez:BaseLabel ID="BaseLabel13" runat="server" ColumnName="CreateDate" /></td></tr>
<tr><td>个人简历：</td><td><ez:BaseLabel ID="BaseLabel14" runat="server" ColumnName="Content" /></td></tr>
</table>
</q:SystemPanel>
<asp:Label ID="Label1" runat="server" Visible="false" Text="该求职信息不存在或未通过审核。" />
<uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" SelectRow="10" SelectLength="20" IsRecommend="3" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
