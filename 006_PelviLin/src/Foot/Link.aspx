<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Foot.Link" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>友情链接</title>
<script type="text/javascript">
function SaveCheck()
{
	if (document.getElementById("TextBox1").value == "") { alert("请输入网站名称！"); return false; }
	if (document.getElementById("TextBox3").value == "") { alert("请输入网站地址！"); return false; }
	return true;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<table><tr><td valign="top"><table><asp:Literal ID="Literal1" runat="server" /></table></td>
<td valign="top">
<h3>文字链接</h3><table><asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><asp:Literal ID="Literal2" runat="server" /></ItemTemplate></asp:Repeater></table>
<h3>图片链接</h3><table><asp:Repeater ID="Repeater2" runat="server"><ItemTemplate><asp:Literal ID="Literal3" runat="server" /></ItemTemplate></asp:Repeater></table>
<h3>申请友情链接</h3>
<table>
<tr><td>网站名称：</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
<tr><td>网站地址：</td><td><asp:TextBox ID="TextBox3" runat="server" Text="http://" /></td></tr>
<tr><td>链接类型：</td><td><ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="FriendType" Text="文字链接" ControlValue="1" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="FriendType" Text="图片链接" ControlValue="2" /></ez:BaseRadioButtonGroup></td></tr>
<tr><td>LOGO地址：</td><td><asp:TextBox ID="TextBox2" runat="server" /></td></tr>
<tr><td>网站简介：</td><td><asp:TextBox ID="TextBox4" runat="server" TextMode="MultiLine" Rows="4" Columns="40" /></td></tr>
</table>
<q:SaveButton ID="SaveButton1" runat="server" Text="提交申请" OnClick="SaveButton1_Click" />
</td></tr></table>
</form>
</body>
</html>
