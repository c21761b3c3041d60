<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.Message_Reply" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>阅读留言</title></head>
<body>
	<form id="form1" runat="server">
		<h3><asp:Label ID="Label1" runat="server" /></h3>
		时间：<asp:Label ID="Label2" runat="server" /><br />
		<ez:MuliteLabel ID="MuliteLabel1" runat="server" />
		<asp:Panel ID="Panel1" runat="server" Visible="false">
			订货总量：<asp:Literal ID="Literal1" runat="server" /> 期望价格：<asp:Literal ID="Literal2" runat="server" /><br />
			希望了解：<asp:CheckBox ID="CheckBox1" runat="server" Text="价格" Enabled="false" /><asp:CheckBox ID="CheckBox2" runat="server" Text="产品规格、型号" Enabled="false" /><asp:CheckBox ID="CheckBox3" runat="server" Text="原产地" Enabled="false" /><asp:CheckBox ID="CheckBox4" runat="server" Text="能否提供样品" Enabled="false" /><asp:CheckBox ID="CheckBox5" runat="server" Text="最小订货量" Enabled="false" /><asp:CheckBox ID="CheckBox6" runat="server" Text="发货期" Enabled="false" /><asp:CheckBox ID="CheckBox7" runat="server" Text="供货能力" Enabled="false" /><asp:CheckBox ID="CheckBox8" runat="server" Text="包装方式" Enabled="false" /><asp:CheckBox ID="CheckBox9" runat="server" Text="质量认证" Enabled="false" />
		</asp:Panel>
		<table>
			<tr><td>公司：</td><td><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" /> <asp:LinkButton ID="LinkButton2" runat="server" Text="加为商友" OnClick="LinkButton2_Click" /></td></tr>
			<tr><td>联系人：</td><td><asp:Label ID="Label3" runat="server" /> <asp:Label ID="Label4" runat="server" /> <asp:HyperLink ID="HyperLink3" runat="server" Target="_blank" /></td></tr>
			<tr id="OpenTel" runat="server"><td>联系方式：</td><td>地址：<asp:Label ID="Label5" runat="server" /> 电话：<asp:Label ID="Label6" runat="server" /> 传真：<asp:Label ID="Label7" runat="server" /> 邮件：<asp:Label ID="Label10" runat="server" /></td></tr>
		</table>
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:TemplateColumn HeaderText="回复"><ItemTemplate><asp:HyperLink ID="HyperLink2" runat="server" />：<%# DataBinder.Eval(Container.DataItem, "MessageTitle") %> <%# DataBinder.Eval(Container.DataItem, "MessageContent") %> <%# DataBinder.Eval(Container.DataItem, "CreateDate") %><asp:Label ID="Label11" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "MessageID") %>' /></ItemTemplate></asp:TemplateColumn>
			</Columns>
		</ez:EzBaseDataGrid>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_Message">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="MessageID" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="ReplyMessageId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel3" runat="server" ColumnName="IsRead" Visible="false" />
			<ez:BaseLabel ID="BaseLabel4" runat="server" ColumnName="ForUserId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel6" runat="server" ColumnName="UserId" ColumnType="NumberType" Visible="false" />
			<ez:BaseLabel ID="BaseLabel7" runat="server" ColumnName="CompanyName" Visible="false" />
			<h4>回复 <ez:BaseLabel ID="BaseLabel5" runat="server" /></h4>
			主题：<ez:BaseTextBox ID="BaseTextBox1" runat="server" ColumnName="MessageTitle" Width="300" /><br />
			内容：<ez:MuliteTextBox ID="MuliteTextBox1" runat="server" ColumnName="MessageContent" TextMode="MultiLine" Columns="60" Rows="6" /><br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="发送" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
