<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.Search_Setting" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>搜索优化设置</title>
	<script type="text/javascript">
	function GetContent(s)
	{
		var f = document.forms[0];
		BillManageM.GetSeoContent(s.value == "" ? 0 : s.value, function(r)
		{
			var v = r.value || ["", "", "", ""];
			f.MuliteTextBox1.value = v[0]; f.MuliteTextBox2.value = v[1]; f.MuliteTextBox3.value = v[2]; f.BaseTextBox1.value = v[3];
		});
		return true;
	}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<h3>搜索优化设置</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_SearchGood">
			频道：<ez:BaseDropDownList ID="BaseDropDownList1" runat="server" ColumnName="SeoClassId" ColumnType="NumberType"><asp:ListItem Value="">请选择频道</asp:ListItem><asp:ListItem Value="1">首页</asp:ListItem><asp:ListItem Value="2">供应信息</asp:ListItem><asp:ListItem Value="3">求购信息</asp:ListItem><asp:ListItem Value="4">代理信息</asp:ListItem><asp:ListItem Value="5">加工信息</asp:ListItem><asp:ListItem Value="6">合作信息</asp:ListItem><asp:ListItem Value="7">服务信息</asp:ListItem><asp:ListItem Value="8">企业会员</asp:ListItem><asp:ListItem Value="9">企业库</asp:ListItem><asp:ListItem Value="10">新闻资讯</asp:ListItem><asp:ListItem Value="11">知道问答</asp:ListItem><asp:ListItem Value="12">展会信息</asp:ListItem></ez:BaseDropDownList><ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="Id" ColumnType="NumberType" style="display:none" /><br />
			标题附加字：<ez:MuliteTextBox ID="MuliteTextBox1" runat="server" ColumnName="TitleAddWord" TextMode="MultiLine" Columns="60" Rows="2" /><br />
			关键字：<ez:MuliteTextBox ID="MuliteTextBox2" runat="server" ColumnName="MetaKeywords" TextMode="MultiLine" Columns="60" Rows="3" /><br />
			描述：<ez:MuliteTextBox ID="MuliteTextBox3" runat="server" ColumnName="MetaDescription" TextMode="MultiLine" Columns="60" Rows="4" /><br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
