<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.Include.Header" %>
<%@ Register TagPrefix="uc" TagName="Ad" Src="~/UserControl/Ad.ascx" %>
<script type="text/javascript">
function Change(o) { o = o && document.getElementById(o.id || o.name); if (o) o.style.fontWeight = 'bold'; }
function KeyCheck()
{
	if (document.getElementById('<%= TextBox1.ClientID %>').value.replace(/^\s+|\s+$/g, '') == '') { alert('请输入关键字！'); return false; }
	return true;
}
function HeaderLogin()
{
	UserLoginM.MemberLogin(document.getElementById('<%= Textbox2.ClientID %>').value, document.getElementById('hPwd').value, function(r) { if (r.value == '') location.reload(); else alert(r.value || r.error); });
	return false;
}
</script>
<div><span id="hLogin">用户名 <asp:TextBox ID="Textbox2" runat="server" Columns="10" /> 密码 <input type="password" id="hPwd" size="10" /> <a href="#" onclick="return HeaderLogin();">登录</a> <a href="/Member/reg.aspx">免费注册</a></span>
<span id="hMember" style="display:none">您好，会员 <asp:Label ID="Label2" runat="server" /></span>
<asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">会员中心</asp:LinkButton> <%= HighMember %> 客服热线：<%= HotTel %></div>
<script type="text/javascript">
if (window.UserLoginM) UserLoginM.CheckLogin(function(r) { if (r.value && r.value != 'False') { document.getElementById('hLogin').style.display = 'none'; document.getElementById('hMember').style.display = ''; document.getElementById('<%= Label2.ClientID %>').innerHTML = r.value; } });
</script>
<uc:Ad ID="Ad1" runat="server" AdId="1" />
<div><a id="Index" href="/Index.aspx">首页</a> <a id="Sell" href="/sell/Sell.aspx">供应</a> <a id="Buy" href="/buy/Buy.aspx">求购</a> <a id="Cooperation" href="/Cooperation/Default.aspx">合作</a> <a id="Processing" href="/sell/SellList.aspx?ClassId=4">加工</a> <a id="Proxy" href="/sell/SellList.aspx?ClassId=5">代理</a> <a id="Service" href="/Service/Service.aspx">服务</a> <a id="Stock" href="/stock/Stock.aspx">库存</a>
<a id="Company" href="/company/Company.aspx">企业</a> <a id="News" href="/news/News.aspx">资讯</a> <a id="Price" href="/news/Price.aspx">行情</a> <a id="Tech" href="/news/TechNews.aspx">技术</a> <a id="Job" href="/job/Job.aspx">人才</a> <a href="/expo/Expo.aspx">展会</a> <a href="/zhidao/Index.aspx">智道</a></div>
<div><asp:DropDownList ID="DropDownList1" runat="server">
<asp:ListItem Value="Sell">供应</asp:ListItem><asp:ListItem Value="Buy">求购</asp:ListItem><asp:ListItem Value="Company">公司</asp:ListItem><asp:ListItem Value="Cooperation">合作</asp:ListItem><asp:ListItem Value="Processing">加工</asp:ListItem><asp:ListItem Value="Proxy">代理</asp:ListItem>
<asp:ListItem Value="News">资讯</asp:ListItem><asp:ListItem Value="Price">行情</asp:ListItem><asp:ListItem Value="Job">招聘</asp:ListItem><asp:ListItem Value="LookForJob">求职</asp:ListItem><asp:ListItem Value="Show">展会</asp:ListItem>
</asp:DropDownList> <asp:TextBox ID="TextBox1" runat="server" /> <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="搜索" OnClick="ImageButton1_Click" />
热门搜索：<asp:Label ID="Label1" runat="server" /></div>
