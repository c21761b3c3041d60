<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.Add_Ask" %>
<%@ Register TagPrefix="uc" TagName="AskHeader" Src="~/zhidao/AskHeader.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>我要提问</title>
<script type="text/javascript">
function F(id) { return document.getElementById(id); }
function GetClass1(o)
{
	var list = F('BaseListBox2');
	list.options.length = 0; F('TextBox2').value = o.value; F('TextBox3').value = '';
	ShowInforManage.GetAskClassIds(parseInt(o.value), function(ids)
	{
		ShowInforManage.GetAskClassNames(parseInt(o.value), function(names)
		{
			for (var i = 0; ids.value && i < ids.value.length; i++) list.options.add(new Option(names.value[i], ids.value[i]));
		});
	});
	return true;
}
function GetClass2(o) { F('TextBox3').value = o.value; F('TextBox2').value = o.value; return true; }
function SaveCheck()
{
	if (F('Label1').innerHTML == '') { alert('请先登录！'); window.open('/zhidao/Zhiao_Login.aspx', '', 'width=420,height=260'); return false; }
	if (typeof CheckRight == 'function' && CheckRight() == false) return false;
	if (F('BaseListBox1').selectedIndex < 0) { alert('选择问题分类！'); return false; }
	return true;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<uc:AskHeader ID="AskHeader1" runat="server" />
<h3>我要提问</h3>
<p>您的积分：<asp:Literal ID="Literal1" runat="server" /><asp:Label ID="Label1" runat="server" style="display:none" /></p>
<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_AskInfor">
<p>问题标题：<asp:TextBox ID="TextBox1" runat="server" Width="400" /></p>
<p>问题说明：<br /><ez:MuliteTextBox ID="MuliteTextBox1" runat="server" Rows="8" Columns="60" /></p>
<p>问题分类：<ez:BaseListBox ID="BaseListBox1" runat="server" Rows="6" /><ez:BaseListBox ID="BaseListBox2" runat="server" Rows="6" /><asp:TextBox ID="TextBox2" runat="server" style="display:none" /><asp:TextBox ID="TextBox3" runat="server" style="display:none" /></p>
<p>悬赏分：<asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>0</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>80</asp:ListItem><asp:ListItem>100</asp:ListItem></asp:DropDownList>
<asp:CheckBox ID="CheckBox1" runat="server" Text="匿名提问（需另付10积分）" /></p>
</q:SystemPanel>
<q:SaveButton ID="SaveButton1" runat="server" Text="提交问题" OnClick="SaveButton1_Click" />
</form>
</body>
</html>
