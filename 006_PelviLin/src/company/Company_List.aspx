<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.company.Company_List" %>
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
<uc:Ad ID="Ad32" runat="server" AdId="32" />
<div>当前位置：<a href="/Index.aspx">首页</a> &gt; <a href="/Company/Company.aspx">公司库</a>
&gt; <asp:HyperLink ID="HyperLink7" runat="server" /> <asp:HyperLink ID="HyperLink8" runat="server" /> <asp:HyperLink ID="HyperLink9" runat="server" /></div>
<div><asp:Label ID="Label11" runat="server" /> 公司共 <asp:Label ID="Label12" runat="server" /> 家</div>
<asp:DataList ID="DataList1" runat="server" RepeatColumns="4">
<ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" Text='<%# Eval("Name") %>' /><asp:HyperLink ID="HyperLink2" runat="server" /></ItemTemplate>
</asp:DataList>
<div>关键字：<ez:BaseTextBox ID="BaseTextBox1" runat="server" />
<ez:BaseDropDownList ID="BaseDropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="BaseDropDownList1_SelectedIndexChanged"><asp:ListItem Value="0">请选择省份</asp:ListItem></ez:BaseDropDownList>
<ez:BaseDropDownList ID="BaseDropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="BaseDropDownList2_SelectedIndexChanged"><asp:ListItem Value="0">请选择城市</asp:ListItem></ez:BaseDropDownList>
<ez:BaseDropDownList ID="BaseDropDownList3" runat="server" AutoPostBack="true" OnSelectedIndexChanged="BaseDropDownList3_SelectedIndexChanged">
<asp:ListItem Value="0">经营模式</asp:ListItem><asp:ListItem>生产型</asp:ListItem><asp:ListItem>贸易型</asp:ListItem><asp:ListItem>服务型</asp:ListItem><asp:ListItem>政府或其他机构</asp:ListItem></ez:BaseDropDownList>
<ez:BaseDropDownList ID="BaseDropDownList4" runat="server" AutoPostBack="true" OnSelectedIndexChanged="BaseDropDownList4_SelectedIndexChanged">
<asp:ListItem Value="0">会员类型</asp:ListItem><asp:ListItem Value="2">诚信会员</asp:ListItem><asp:ListItem Value="1">普通会员</asp:ListItem></ez:BaseDropDownList>
<q:SaveButton ID="SaveButton1" runat="server" Text="搜索" OnClick="SaveButton1_Click" /></div>
<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" ShowHeader="false" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
<Columns><asp:TemplateColumn><ItemTemplate><asp:Panel ID="Panel1" runat="server">
<asp:Label ID="Label2" runat="server" /><asp:HyperLink ID="HyperLink3" runat="server" Target="_blank" Text='<%# Eval("CompanyName") %>' />
<asp:Label ID="Label6" runat="server" Visible="false" Text='<%# Eval("UserId") %>' /><asp:Label ID="Label15" runat="server" Visible="false" Text='<%# Eval("UserName") %>' /><asp:Label ID="Label9" runat="server" Visible="false" Text='<%# Eval("MemberType") %>' /><asp:Label ID="Label14" runat="server" Visible="false" Text='<%# Eval("MemberType") %>' /><br />
主营：<asp:Label ID="Label3" runat="server" Text='<%# Eval("SaleProduct") %>' /><br /><asp:Label ID="Label4" runat="server" Text='<%# Eval("ShortComanyIntro") %>' /><br />
经营模式：<asp:Label ID="Label10" runat="server" Text='<%# Eval("BusinessModel") %>' /> <%# Eval("ProvinceName") %> <%# Eval("CityName") %>
</asp:Panel></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate>
<asp:Panel ID="Panel2" runat="server"><asp:Label ID="Label13" runat="server" /> <asp:Label ID="Label26" runat="server" /></asp:Panel>
<asp:HyperLink ID="HyperLink4" runat="server" Target="_blank" Text="产品" /> <asp:HyperLink ID="HyperLink6" runat="server" Target="_blank" Text="留言" /> <asp:HyperLink ID="HyperLink10" runat="server" Target="_blank" Text="联系方式" />
<asp:HyperLink ID="HyperLink5" runat="server" Target="_blank" /><asp:Label ID="Label7" runat="server" Visible="false" Text='<%# Eval("qq") %>' />
</ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid>
<uc:Ad ID="Ad33" runat="server" AdId="33" /><uc:Ad ID="Ad34" runat="server" AdId="34" /><uc:Ad ID="Ad35" runat="server" AdId="35" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
