<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.Member.MemberLeftMenu" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>会员菜单</title><base target="main" /></head>
<body>
	<form id="form1" runat="server">
		<a href="Main.aspx">会员中心首页</a>
		<h4>商铺管理</h4>
		<a href="Company_Intro.aspx">公司介绍</a><br /><a href="Company_Contact.aspx">联系方式</a><br /><a href="Company_Logo.aspx">公司标志</a><br /><a href="Company_Show.aspx">公司形象图片</a><br />
		<a href="Company_Banner.aspx">商铺横幅</a><br /><a href="Company_Window.aspx">商铺橱窗</a><br /><a href="Choose_Template.aspx">选择模板</a><br /><a href="Add_MemberSeo.aspx">商铺优化设置</a><br />
		<a href="Add_FriendUrl.aspx">友情链接</a><br /><a href="Add_CompanyProof.aspx">公司证书</a><br /><a href="Add_CompanyImages.aspx">公司相册</a><br />
		<a href="Add_Honors.aspx">添加荣誉</a><br /><a href="Manage_Honors.aspx">管理荣誉</a>
		<h4>商机管理</h4>
		<a href="Ware_ClassSelect.aspx">发布商机</a><br /><a href="Manage_WarePassed.aspx">管理商机</a><br /><a href="Add_WareMyClass.aspx">产品分类</a><br />
		<a href="Add_ShowBidding.aspx">竞价排名</a><br /><a href="Manage_ShowBidding.aspx">我的竞价</a>
		<h4>新闻与招聘</h4>
		<a href="Add_News.aspx">发布新闻</a><br /><a href="Manage_News.aspx">管理新闻</a><br /><a href="add_broadcast.aspx">发布快讯</a><br />
		<a href="Add_Job.aspx">发布招聘</a><br /><a href="Manage_Job.aspx">管理招聘</a>
		<h4>留言与商友</h4>
		<a href="Message_MyReceived.aspx">收到的留言</a><br /><a href="Message_MySend.aspx">发出的留言</a><br />
		<a href="Add_Friend.aspx">添加商友</a><br /><a href="Manage_MyFriend.aspx">我的商友</a><br /><a href="Manage_Collection.aspx">我的收藏</a>
		<h4>知道</h4>
		<a href="Manage_MyQuestion.aspx">我的提问</a><br /><a href="Manage_MyAnswer.aspx">我的回答</a><br /><a href="Manage_AskCollection.aspx">收藏的问题</a>
		<h4>账户</h4>
		<a href="Company_PassWord.aspx">修改密码</a><br /><a href="Apply_Trust.aspx">申请诚信会员</a><br />
		<a href="Add_MyOnlinePay.aspx">在线支付</a><br /><a href="Manage_MyPay.aspx">我的账单</a>
	</form>
</body>
</html>
