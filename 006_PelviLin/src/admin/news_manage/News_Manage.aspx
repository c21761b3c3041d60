<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.news_manage.News_Manage" %>
<html>
<head id="head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>新闻管理</title></head>
<body>
	<form id="form1" runat="server">
		<h3>新闻管理 <a href="Add_News.aspx?ParentId=1">添加行业资讯</a> <a href="Add_News.aspx?ParentId=2">添加企业新闻</a> <a href="Add_News.aspx?ParentId=3">添加价格行情</a></h3>
		<asp:LinkButton ID="LinkButton8" runat="server" Text="全部" OnClick="LinkButton8_Click" /> <asp:LinkButton ID="LinkButton2" runat="server" Text="待审核" OnClick="LinkButton2_Click" /> <asp:LinkButton ID="LinkButton3" runat="server" Text="已审核" OnClick="LinkButton3_Click" /> <asp:LinkButton ID="LinkButton4" runat="server" Text="推荐" OnClick="LinkButton4_Click" /> <asp:LinkButton ID="LinkButton5" runat="server" Text="未通过" OnClick="LinkButton5_Click" /> <asp:LinkButton ID="LinkButton6" runat="server" Text="热点" OnClick="LinkButton6_Click" /> <asp:LinkButton ID="LinkButton7" runat="server" Text="置顶" OnClick="LinkButton7_Click" />
		<asp:Panel ID="Panel1" runat="server"><asp:Label ID="Label6" runat="server" Text="标题：" /><asp:TextBox ID="TextBox1" runat="server" /> <q:SaveButton ID="SaveButton3" runat="server" Text="搜索" OnClick="SaveButton3_Click" /></asp:Panel>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:BoundColumn DataField="NewsId" HeaderText="编号" />
				<asp:TemplateColumn HeaderText="标题"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label2" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "NewsId") %>' /><asp:Label ID="label8" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "NewsType") %>' /><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" NavigateUrl='<%# "/news/News_View.aspx?NewsId=" + DataBinder.Eval(Container.DataItem, "NewsId") %>' Text='<%# DataBinder.Eval(Container.DataItem, "NewsTitle") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="来源"><ItemTemplate><asp:Label ID="label4" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "NewsResource") %>' /><asp:Label ID="label9" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "CompanyName") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="日期"><ItemTemplate><asp:Label ID="label1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "BeginDate") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="状态"><ItemTemplate><asp:Label ID="Label7" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "State") %>' /></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="修改"><ItemTemplate><asp:HyperLink ID="HyperLink2" runat="server" Target="_blank" Text="修改" /></ItemTemplate></asp:TemplateColumn>
				<asp:ButtonColumn CommandName="ManageR" Text="管理" />
			</Columns>
		</ez:EzBaseDataGrid>
		<q:MyButton ID="MyButton1" runat="server" Text="审核" OnClick="MoreCheckEvent" />
		<q:MyButton ID="MyButton2" runat="server" Text="删除" OnClick="MoreDeleteEvent" OnClientClick="return confirm('确认删除？');" />
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_NewsInfor">
			<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="NewsId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel1" runat="server" /> <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="关闭" ImageUrl="/Images/nopic3.gif" Width="16" Height="16" OnClick="ImageButton2_Click" /><br />
			状态：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server" ColumnName="State" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton11" runat="server" GroupName="State" ControlValue="1" Text="审核中" /><ez:BaseRadioButton ID="BaseRadioButton12" runat="server" GroupName="State" ControlValue="2" Text="未通过审核" /><ez:BaseRadioButton ID="BaseRadioButton13" runat="server" GroupName="State" ControlValue="3" Text="通过审核" /><ez:BaseRadioButton ID="BaseRadioButton14" runat="server" GroupName="State" ControlValue="4" Text="推荐" /></ez:BaseRadioButtonGroup><br />
			置顶：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup2" runat="server" ColumnName="IsTop" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="IsTop" ControlValue="0" Text="不置顶" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="IsTop" ControlValue="1" Text="1" /><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="IsTop" ControlValue="2" Text="2" /><ez:BaseRadioButton ID="BaseRadioButton4" runat="server" GroupName="IsTop" ControlValue="3" Text="3" /><ez:BaseRadioButton ID="BaseRadioButton5" runat="server" GroupName="IsTop" ControlValue="4" Text="4" /><ez:BaseRadioButton ID="BaseRadioButton6" runat="server" GroupName="IsTop" ControlValue="5" Text="5" /></ez:BaseRadioButtonGroup><br />
			发布日期：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="BeginDate" ColumnType="DateTimeType" /> 到期日期：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="EndDate" ColumnType="DateTimeType" /> 点击数：<ez:BaseTextBox ID="BaseTextBox3" runat="server" ColumnName="HitNum" ColumnType="NumberType" Width="50" /><br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
