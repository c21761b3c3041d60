<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.job.Zp_View" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="AutoNews" Src="~/UserControl/AutoNews.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>招聘信息</title>
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<div>当前位置：<a href="/Index.aspx">首页</a> &gt; <a href="/Job/Job.aspx">人才</a> &gt; 招聘信息</div>
<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_JobInfor">
<table>
<tr><td>职位名称：</td><td><ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="JobTitle" /></td></tr>
<tr><td>招聘人数：</td><td><ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="JobNum" /></td></tr>
<tr><td>工作地点：</td><td><ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="JobAddress" /></td></tr>
<tr><td>发布日期：</td><td><ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="UpdateDate" /></td></tr>
<tr><td>截止日期：</td><td><ez:BaseLabel ID="BaseLabel5" runat="server" ColumnName="EndDate" /></td></tr>
<tr><td>职位描述：</td><td><ez:BaseLabel ID="BaseLabel6" runat="server" ColumnName="JobContent" /></td></tr>
<tr><td>招聘单位：</td><td><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" /></td></tr>
<tr><td>联系人：</td><td><ez:BaseLabel ID="BaseLabel7" runat="server" ColumnName="RealName" /></td></tr>
<tr><td>电话：</td><td><ez:BaseLabel ID="BaseLabel8" runat="server" ColumnName="Tel" /></td></tr>
<tr><td>手机：</td><td><ez:BaseLabel ID="BaseLabel9" runat="server" ColumnName="Phone" /></td></tr>
<tr><td>传真：</td><td><ez:BaseLabel ID="BaseLabel10" runat="server" ColumnName="Fax" /></td></tr>
<tr><td>电子邮件：</td><td><ez:BaseLabel ID="BaseLabel11" runat="server" ColumnName="Email" /></td></tr>
<tr><td>地址：</td><td><ez:BaseLabel ID="BaseLabel12" runat="server" ColumnName="Address" /></td></tr>
<tr><td>网址：</td><td><asp:HyperLink ID="HyperLink2" runat="server" Target="_blank" /></td></tr>
</table>
</q:SystemPanel>
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="申请职位" OnClick="ImageButton1_Click" />
<uc:AutoNews ID="AutoNews1" runat="server" NewsClassID="1" SelectRow="10" SelectLength="20" IsRecommend="3" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
