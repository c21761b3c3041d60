<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.news_manage.Add_News" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>添加新闻</title>
	<script type="text/javascript">
	function F(id) { return document.getElementById(id); }
	function GetTitle()
	{
		var a = window.event ? (window.event.target || window.event.srcElement) : null;
		if (a && a.tagName == "A") { F("BaseTextBox2").value = a.id; F("BaseTextBox6").value = a.innerHTML; }
	}
	function SaveCheck()
	{
		if (typeof CheckRight == "function" && CheckRight() == false) return false;
		if (F("BaseTextBox2").value == "") { alert("请选择新闻分类！"); return false; }
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server" enctype="multipart/form-data">
		<h3>添加新闻：<asp:Label ID="Label1" runat="server" /></h3>
		<ie:TreeView ID="TreeView1" runat="server" />
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_NewsInfor">
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="NewsId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="NewsImageName" Visible="false" />
			分类（点击上面的分类）：<ez:BaseTextBox ID="BaseTextBox6" runat="server" ColumnName="NewsClassName" ReadOnly="true" /><ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="NewsClassId" ColumnType="NumberType" style="display:none" /><br />
			标题：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="NewsTitle" Width="300" /><br />
			关键字：<ez:BaseTextBox ID="BaseTextBox7" runat="server" ColumnName="NewsKey" /><br />
			来源：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="NewsResource" /> 作者：<ez:BaseTextBox ID="BaseTextBox4" runat="server" ColumnName="NewsAuthor" /> 发布时间：<ez:BaseTextBox ID="BaseTextBox5" runat="server" ColumnName="SendDate" /><br />
			<ez:BaseCheckBox ID="BaseCheckBox1" runat="server" ColumnName="HotNews" ControlValue="1" Text="热点" /> <ez:BaseCheckBox ID="BaseCheckBox2" runat="server" ColumnName="CanSay" ControlValue="1" Text="允许评论" Checked="true" /> <ez:BaseCheckBox ID="BaseCheckBox3" runat="server" ColumnName="IsHead" ControlValue="1" Text="头条" /><br />
			状态：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="State" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="State" ControlValue="3" Text="通过审核" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="State" ControlValue="1" Text="待审核" /></ez:BaseRadioButtonGroup><br />
			浏览权限：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup2" runat="server" ColumnName="NewsRight" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="NewsRight" ControlValue="1" Text="所有人" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton4" runat="server" GroupName="NewsRight" ControlValue="2" Text="会员" /><ez:BaseRadioButton ID="BaseRadioButton5" runat="server" GroupName="NewsRight" ControlValue="3" Text="VIP会员" /></ez:BaseRadioButtonGroup><br />
			新闻类型：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup3" runat="server" ColumnName="NewsKind" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton6" runat="server" GroupName="NewsKind" ControlValue="1" Text="文字新闻" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton7" runat="server" GroupName="NewsKind" ControlValue="2" Text="图片新闻" /></ez:BaseRadioButtonGroup><br />
			幻灯片：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup4" runat="server" ColumnName="IsSlide" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton8" runat="server" GroupName="IsSlide" ControlValue="0" Text="否" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton9" runat="server" GroupName="IsSlide" ControlValue="1" Text="是" /></ez:BaseRadioButtonGroup><br />
			<ez:BaseLabel ID="BaseLabel3" runat="server" /><ez:BaseLabel ID="BaseLabel4" runat="server" />
		</q:SystemPanel>
		图片：<asp:Image ID="Image1" runat="server" ImageUrl="/Images/nopic3.gif" /> <ez:BaseUploadFile ID="BaseUploadFile1" runat="server" /><br />
		允许的图片类型：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" Width="300" /><br />
		<fck:FCKeditor ID="FCKeditor1" runat="server" />
		<q:SaveButton ID="SaveButton1" runat="server" Text="提交" OnClick="SaveButton1_Click" />
		<q:SaveButton ID="SaveButton2" runat="server" Text="关闭" OnClick="SaveButton2_Click" />
	</form>
</body>
</html>
