<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.Index" %>
<%@ Import Namespace="System.Data.SqlClient" %>
<%@ Import Namespace="System.Text.RegularExpressions" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>网站后台管理</title>
</head>
<body>
	<form id="form1" runat="server">
		<div>网站后台管理　客服电话：<%= HotTel %>　<%= HighMember %>　<asp:LinkButton ID="LinkButton1" runat="server" Text="退出" OnClick="LinkButton1_Click" /></div>
		<table width="100%"><tr>
		<td valign="top" width="160">
			<a href="_default.aspx" target="Content">后台首页</a>
<%
	string[] folders = { "", "system_setting", "system_setting", "member_manage", "news_manage", "other_setting", "system_tool" };
	string group = "";
	using (SqlConnection c = new SqlConnection(System.Configuration.ConfigurationManager.AppSettings["MSqlDSN"]))
	using (SqlCommand cmd = new SqlCommand("select a.FileName, a.Name, a.ParentId, a.ParentName from HR_AdminRightList a, HR_SysAddRight s where s.RightId=a.Id and s.UserId=@UserId order by a.ParentId, a.Id", c))
	{
		cmd.Parameters.AddWithValue("@UserId", int.Parse(Session["SysUserId"].ToString()));
		c.Open();
		using (SqlDataReader r = cmd.ExecuteReader())
			while (r.Read())
			{
				if (r["ParentName"].ToString() != group) { group = r["ParentName"].ToString(); %><h4><%= HttpUtility.HtmlEncode(group) %></h4><% }
				// News_Manage reads its type from ParentId; the right's NewsType=n stays before the '&', where CheckRights (and Add_News) match it
				%><a href="<%= folders[Convert.ToInt32(r["ParentId"])] + "/" + Regex.Replace(r["FileName"].ToString(), @"^News_Manage\.aspx\?NewsType=(\d+)$", "$0&ParentId=$1") %>" target="Content"><%= HttpUtility.HtmlEncode(r["Name"].ToString()) %></a><br /><%
			}
	}
%>
			<br /><asp:LinkButton ID="LinkButton2" runat="server" Text="退出登录" OnClick="LinkButton2_Click" />
		</td>
		<td valign="top"><iframe name="Content" src="_default.aspx" width="100%" height="600" frameborder="0"></iframe></td>
		</tr></table>
	</form>
</body>
</html>
