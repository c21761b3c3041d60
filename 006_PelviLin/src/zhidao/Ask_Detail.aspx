<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.Ask_Detail" %>
<%@ Register TagPrefix="uc" TagName="AskHeader" Src="~/zhidao/AskHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/Include/Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="HotQuestion" Src="~/zhidao/MyControl/HotQuestion.ascx" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%=AskTitle%><%=titlestr%></title>
<script type="text/javascript">
function OpenBanner(u) { window.open(u, '', 'width=520,height=360,scrollbars=yes'); }
function Logged() { if (document.getElementById('Label1').innerHTML != '') return true; OpenBanner('/zhidao/Zhiao_Login.aspx'); return false; }
function OpenBanner1() { return Logged(); }
function CheckRight()
{
	if (!Logged()) return false;
	if (document.getElementById('MuliteTextBox1').value.replace(/^\s+|\s+$/g, '') == '') { alert('输入回答内容！'); return false; }
	return true;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<uc:AskHeader ID="AskHeader1" runat="server" />
<asp:Label ID="Label1" runat="server" style="display:none" />
<h4><asp:Literal ID="Literal18" runat="server" Text="待解决的问题" /></h4>
<h3><asp:Literal ID="Literal1" runat="server" /></h3>
<p>悬赏分：<asp:Literal ID="Literal4" runat="server" /> <asp:Literal ID="Literal2" runat="server" /> 提问者：<asp:Literal ID="Literal6" runat="server" /> <asp:Literal ID="Literal7" runat="server" /> 已提高悬赏 <asp:Literal ID="Literal13" runat="server" /> 次</p>
<div><asp:Literal ID="Literal5" runat="server" /></div>
<p>问题补充：<asp:Literal ID="Literal3" runat="server" /></p>
<asp:Button ID="Button1" runat="server" Text="收藏" OnClick="Button1_Click" />
<asp:Panel ID="Panel1" runat="server" Visible="false"><asp:Button ID="Button2" runat="server" Text="补充问题" OnClick="Button2_Click" /> <asp:Button ID="Button3" runat="server" Text="提高悬赏" OnClick="Button3_Click" /> <asp:Button ID="Button4" runat="server" Text="关闭问题" OnClick="Button4_Click" /></asp:Panel>
<asp:Panel ID="Panel3" runat="server" Visible="false"><h4>最佳答案</h4><ez:MuliteLabel ID="MuliteLabel1" runat="server" /><p>回答者：<asp:Literal ID="Literal19" runat="server" /> <asp:Literal ID="Literal21" runat="server" /> 采纳时间：<asp:Literal ID="Literal20" runat="server" /></p></asp:Panel>
<h4><asp:Literal ID="Literal22" runat="server" Text="回答" /> <asp:Literal ID="Literal8" runat="server" /></h4>
<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" ShowHeader="false" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
<Columns><asp:TemplateColumn><ItemTemplate><%# Eval("Content") %><p><asp:Literal ID="Literal9" runat="server" Text='<%# Eval("UserName") %>' /> <%# Eval("AddDate") %>
<asp:Button ID="Button6" runat="server" Text="采纳为最佳答案" CommandName="Ok" Visible="false" /> <asp:Button ID="Button7" runat="server" Text="删除" CommandName="DeleteR" Visible="false" /></p>
<asp:Literal ID="Literal12" runat="server" Visible="false" Text='<%# Eval("AnswerId") %>' /><asp:Literal ID="Literal14" runat="server" Visible="false" Text='<%# Eval("AskId") %>' /><asp:Literal ID="Literal15" runat="server" Visible="false" Text='<%# Eval("AskUserId") %>' /><asp:Literal ID="Literal16" runat="server" Visible="false" Text='<%# Eval("IsResolved") %>' /><asp:Literal ID="Literal17" runat="server" Visible="false" Text='<%# Eval("Add_Cents") %>' /></ItemTemplate></asp:TemplateColumn></Columns>
</ez:EzBaseDataGrid>
<asp:Panel ID="Panel2" runat="server"><h4>我来回答</h4><ez:MuliteTextBox ID="MuliteTextBox1" runat="server" Rows="6" Columns="60" /><br /><asp:Button ID="Button5" runat="server" Text="提交回答" OnClick="Button5_Click" /></asp:Panel>
<h4>热点问题</h4><ul><uc:HotQuestion ID="HotQuestion1" runat="server" SelectRow="10" SelectLength="20" /></ul>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
