<%@ Control Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.AskHeader" %>
<script type="text/javascript">
function Change(o) { if (o) o.style.fontWeight = 'bold'; }
function Change2(t) { Change(document.getElementById('R' + t)); }
function AskLogin()
{
	UserLoginM.MemberLogin(document.getElementById('aUser').value, document.getElementById('aPwd').value, function(r) { if (r.value == '') location.reload(); else alert(r.value || r.error); });
	return false;
}
</script>
<div><span id="aLogin">用户名 <input type="text" id="aUser" size="10" /> 密码 <input type="password" id="aPwd" size="10" /> <q:MyImageButton ID="MyImageButton1" runat="server" AlternateText="登录" EzOnClientClick="return AskLogin();" /> <a href="/Member/reg.aspx">免费注册</a></span>
<span id="aMember" style="display:none">您好，会员 <asp:Label ID="Label1" runat="server" /></span>
<asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">会员中心</asp:LinkButton></div>
<script type="text/javascript">
if (window.UserLoginM) UserLoginM.CheckLogin(function(r) { if (r.value && r.value != 'False') { document.getElementById('aLogin').style.display = 'none'; document.getElementById('aMember').style.display = ''; document.getElementById('<%= Label1.ClientID %>').innerHTML = r.value; } });
</script>
<div><a id="Index" href="/zhidao/Index.aspx">智道首页</a> <a id="Resolved" href="/zhidao/Resolved.aspx">已解决问题</a> <a id="NoResolved" href="/zhidao/NoResolved.aspx">待解决问题</a> <a id="RecommendAsk" href="/zhidao/RecommendAsk.aspx">推荐问题</a> <a id="TotalCents" href="/zhidao/TotalCents.aspx">积分规则</a> <a href="/zhidao/Add_Ask.aspx">我要提问</a>
<asp:TextBox ID="TextBox1" runat="server" /> <q:MyImageButton ID="MyImageButton2" runat="server" AlternateText="搜索答案" OnClick="MyImageButton2_Click" /></div>
