<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.sell.SellList" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Ad" Src="~/UserControl/Ad.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%=SeoClass%><%=titlestr%></title>
<meta name="keywords" content="<%=keywordstr%>" />
<meta name="description" content="<%=descriptionstr%>" />
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:Ad ID="Ad18" runat="server" AdId="18" />
<div>当前位置：<a href="/Index.aspx">首页</a> &gt; <asp:HyperLink ID="HyperLink4" runat="server"><asp:Label ID="Label17" runat="server" /></asp:HyperLink>
&gt; <asp:HyperLink ID="HyperLink7" runat="server" /> <asp:HyperLink ID="HyperLink8" runat="server" /> <asp:HyperLink ID="HyperLink9" runat="server" /></div>
<div><asp:Label ID="Label12" runat="server" /> <asp:Label ID="Label18" runat="server" />信息共 <asp:Label ID="Label13" runat="server" /> 条</div>
<asp:DataList ID="DataList1" runat="server" RepeatColumns="4">
<ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Text='<%# Eval("Name") %>' /><asp:HyperLink ID="HyperLink2" runat="server" /></ItemTemplate>
</asp:DataList>
<div>关键字：<ez:BaseTextBox ID="BaseTextBox1" runat="server" />
<ez:BaseDropDownList ID="BaseDropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="BaseDropDownList1_SelectedIndexChanged"><asp:ListItem Value="0">请选择省份</asp:ListItem></ez:BaseDropDownList>
<ez:BaseDropDownList ID="BaseDropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="BaseDropDownList2_SelectedIndexChanged"><asp:ListItem Value="0">请选择城市</asp:ListItem></ez:BaseDropDownList>
<ez:BaseDropDownList ID="BaseDropDownList3" runat="server" AutoPostBack="true" OnSelectedIndexChanged="BaseDropDownList3_SelectedIndexChanged">
<asp:ListItem Value="0">发布时间</asp:ListItem><asp:ListItem Value="1">一天内</asp:ListItem><asp:ListItem Value="3">三天内</asp:ListItem><asp:ListItem Value="7">一周内</asp:ListItem><asp:ListItem Value="30">一月内</asp:ListItem></ez:BaseDropDownList>
<ez:BaseDropDownList ID="BaseDropDownList4" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="BaseDropDownList4_SelectedIndexChanged1"><asp:ListItem Value="0">请选择类型</asp:ListItem></ez:BaseDropDownList>
<q:SaveButton ID="SaveButton1" runat="server" Text="搜索" OnClick="SaveButton1_Click" />
<asp:ImageButton ID="ImageButton3" runat="server" AlternateText="对比选中的信息" OnClick="ImageButton3_Click" /></div>
<asp:Panel ID="Panel3" runat="server" Visible="false">
<table><asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><tr>
<td><asp:Literal ID="Literal1" runat="server" /><asp:Literal ID="Literal6" runat="server" Visible="false" Text='<%# Eval("IsTop") %>' /><asp:Literal ID="Literal2" runat="server" Text='<%# Eval("ImageName1") %>' /><asp:Literal ID="Literal4" runat="server" Visible="false" Text='<%# Eval("ImageName1") %>' /></td>
<td><asp:HyperLink ID="HyperLink5" runat="server" Target="_blank" Text='<%# Eval("WareTitle") %>' /><asp:Literal ID="Literal7" runat="server" Visible="false" Text='<%# Eval("WareId") %>' /><br /><%# Eval("ShortContent") %></td>
<td><asp:HyperLink ID="HyperLink6" runat="server" Target="_blank" Text='<%# Eval("CompanyName") %>' /><asp:Literal ID="Literal8" runat="server" Visible="false" Text='<%# Eval("UserName") %>' /><br /><asp:HyperLink ID="HyperLink10" runat="server" Target="_blank" /><asp:Literal ID="Literal5" runat="server" Visible="false" Text='<%# Eval("qq") %>' /></td>
</tr></ItemTemplate></asp:Repeater></table>
</asp:Panel>
<div><asp:Label ID="Label19" runat="server" />信息列表</div>
<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" ShowHeader="false" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
<Columns><asp:TemplateColumn><ItemTemplate>
<asp:CheckBox ID="CheckBox1" runat="server" /><asp:Label ID="Label1" runat="server" /><asp:Label ID="Label2" runat="server" Visible="false" Text='<%# Eval("ImageName1") %>' />
<asp:Label ID="Label24" runat="server" /><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# Eval("WareTitle") %>' /><asp:Label ID="Label11" runat="server" Visible="false" Text='<%# Eval("WareId") %>' /><asp:Label ID="Label25" runat="server" Visible="false" Text='<%# Eval("WareType") %>' />
<%# Eval("UpdateDate", "{0:yyyy-MM-dd}") %><br /><asp:Label ID="Label4" runat="server" Text='<%# Eval("ShortContent") %>' /><br />
价格：<asp:Label ID="Label7" runat="server" Text='<%# Eval("Price") %>' /><asp:Label ID="Label20" runat="server" Text='<%# Eval("Units") %>' /> 最小起订量：<%# Eval("SmallOrderNum") %>
</ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate>
<asp:HyperLink ID="HyperLink2" runat="server" Target="_blank" Text='<%# Eval("CompanyName") %>' /><asp:Label ID="Label14" runat="server" Visible="false" Text='<%# Eval("Template") %>' /><asp:Label ID="Label21" runat="server" Visible="false" Text='<%# Eval("UserName") %>' /><asp:Label ID="Label15" runat="server" Visible="false" Text='<%# Eval("UserId") %>' /><asp:Label ID="Label16" runat="server" Visible="false" Text='<%# Eval("MemberType") %>' /><br />
<%# Eval("ProvinceName") %> <%# Eval("CityName") %><br />
<asp:Panel ID="Panel2" runat="server"><asp:Label ID="Label6" runat="server" /> <asp:Label ID="Label26" runat="server" /></asp:Panel>
<asp:HyperLink ID="HyperLink3" runat="server" Target="_blank" /><asp:Label ID="Label9" runat="server" Visible="false" Text='<%# Eval("qq") %>' />
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="Ask" Text="询价" /> <asp:LinkButton ID="LinkButton2" runat="server" CommandName="Tel" Text="联系方式" />
</ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid>
<asp:ImageButton ID="ImageButton4" runat="server" AlternateText="对比选中的信息" OnClick="ImageButton4_Click" />
<uc:Ad ID="Ad19" runat="server" AdId="19" /><uc:Ad ID="Ad20" runat="server" AdId="20" /><uc:Ad ID="Ad21" runat="server" AdId="21" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
