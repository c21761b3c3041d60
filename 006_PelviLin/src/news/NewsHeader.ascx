<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.news.NewsHeader" %>
<script type="text/javascript">
function LookCheck() { return true; }
function DateCheck()
{
	var re = /^\d{4}-\d{2}-\d{2}$/;
	var b = document.getElementById('txt2').value, e = document.getElementById('txt3').value;
	if ((b != '开始时间' && !re.test(b)) || (e != '截止时间' && !re.test(e))) { alert('日期格式应为 2008-01-31！'); return false; }
	return true;
}
</script>
<div>会员：<asp:Label ID="Label2" runat="server" /> <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="登录" OnClick="ImageButton1_Click" /> <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="会员中心" OnClick="ImageButton2_Click" /> <a href="/Member/reg.aspx">免费注册</a> <%= HighMember %> 客服热线：<%= HotTel %></div>
<div>关键字 <input type="text" id="txt1" name="txt1" /> <ez:BaseDropDownList ID="BaseDropDownList1" runat="server" />
<input type="text" id="txt2" name="txt2" value="开始时间" /> <input type="text" id="txt3" name="txt3" value="截止时间" />
<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup1" runat="server"><ez:BaseRadioButton ID="BaseRadioButton1" runat="server" GroupName="State" Text="全部" Checked="true" /><ez:BaseRadioButton ID="BaseRadioButton2" runat="server" GroupName="State" Text="推荐" /><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="State" Text="普通" /></ez:BaseRadioButtonGroup>
<q:SaveButton ID="SaveButton1" runat="server" Text="搜索" OnClick="SaveButton1_Click" /></div>
