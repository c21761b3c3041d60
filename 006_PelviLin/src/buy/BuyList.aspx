<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.buy.BuyList" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="~/Include/Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<html>
<head id="Head1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%=SeoClass%><%=titlestr%></title>
<meta name="keywords" content="<%=keywordstr%>" />
<meta name="description" content="<%=descriptionstr%>" />
</head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<div>当前位置：<a href="/Index.aspx">首页</a> &gt; <a href="/Buy/Buy.aspx"><asp:Label ID="Label17" runat="server" /></a>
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
<q:SaveButton ID="SaveButton1" runat="server" Text="搜索" OnClick="SaveButton1_Click" /></div>
<div><asp:Label ID="Label19" runat="server" />信息列表</div>
<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" ShowHeader="false" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
<Columns><asp:TemplateColumn><ItemTemplate>
<asp:Label ID="Label1" runat="server" /><asp:Label ID="Label2" runat="server" Visible="false" Text='<%# Eval("ImageName1") %>' />
<asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text='<%# Eval("WareTitle") %>' /><asp:Label ID="Label11" runat="server" Visible="false" Text='<%# Eval("WareId") %>' />
<asp:Label ID="Label3" runat="server" Text='<%# Eval("UpdateDate") %>' /><br /><asp:Label ID="Label4" runat="server" Text='<%# Eval("ShortContent") %>' /><br />求购数量：<%# Eval("BuyNum") %>
</ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate>
<asp:HyperLink ID="HyperLink2" runat="server" Target="_blank" Text='<%# Eval("CompanyName") %>' NavigateUrl='<%# "~/" + Eval("UserName") + HRhtml %>' /><asp:Label ID="Label15" runat="server" Visible="false" Text='<%# Eval("UserId") %>' /><asp:Label ID="Label16" runat="server" Visible="false" Text='<%# Eval("MemberType") %>' /><br />
<asp:Label ID="Label7" runat="server" Text='<%# Eval("ProvinceName") %>' /> <%# Eval("CityName") %><br />
<asp:Panel ID="Panel2" runat="server"><asp:Label ID="Label6" runat="server" /> <asp:Label ID="Label26" runat="server" /></asp:Panel>
</ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
