<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="PelviLin.zhidao.Index" %>
<%@ Register TagPrefix="uc4" TagName="CuttentPosition" Src="CuttentPosition.ascx" %>
<%@ Register TagPrefix="uc3" TagName="Footer" Src="../Include/Footer.ascx" %>
<%@ Register Src="MyControl/NoResolved.ascx" TagName="NoResolved" TagPrefix="uc6" %>
<%@ Register Src="MyControl/Resolved.ascx" TagName="Resolved" TagPrefix="uc6" %>
<%@ Register Src="MyControl/RecommendAsk.ascx" TagName="RecommendAsk" TagPrefix="uc7" %>
<%@ Register Src="MyControl/NotNews.ascx" TagName="NotNews" TagPrefix="uc1" %>
<%@ Register Src="MyControl/AskClassControl.ascx" TagName="AskClassControl" TagPrefix="uc8" %>
<%@ Register Src="MyControl/groupInfor.ascx" TagName="groupInfor" TagPrefix="uc2" %>
<%@ Register Src="MyControl/AskCentsOrder.ascx" TagName="AskCentsOrder" TagPrefix="uc5" %>
<%@ Register Src="MyControl/AutoAskHelp.ascx" TagName="AutoAskHelp" TagPrefix="uc9" %>
<%@ Register Src="MyControl/AskTotalCents.ascx" TagName="AskTotalCents" TagPrefix="uc4" %>
<html>
	<head>
		<title><%=titlestr%>专家智道_问答系统_电子商务智道</title>
		<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<meta name="description" content="<%=descriptionstr%>,智道是<%=memberCo%>的继续云译园系统中为用户提供在线技术解答的专栏。" />
<meta name="keywords" content="<%=keywordstr%>,智道，电子商务智道，智道专业知识，新贸道" />
		<link href="/2.css" type="text/css" rel="stylesheet">
		<script type="text/javascript" src="/BLL/Pagefun.js"></script>
		<script type="text/javascript" src="/BLL/jsAll.js"></script>
		<script type="text/javascript" src="/BLL/GoodDrag.js"></script>
		<script type="text/javascript" src="/BLL/AjaxMenu.js"></script>
</head>
	<body bgcolor="#f1f1f1">
		<form id="form1" runat="server">
			<div align="center">
			<script type="text/javascript"  src="/top_nav.js" ></script>
				<table height="2" cellspacing="0" cellpadding="0" width="966" align="center" border="0">
					<tbody>
						<tr>
							<td></td>
						</tr>
					</tbody>
				</table>
				</div>
				<div align="center">
				<script type="text/javascript"  src="/top.js" ></script>
					
				</div>
				<br>
				<table cellspacing="0" cellpadding="0" width="950" align="center" border="0">
					<tr>
						<td width="200" valign="top"><uc8:askclasscontrol id="AskClassControl1" runat="server" casid="3"></uc8:askclasscontrol><uc6:notresolved id="NoResolved1" runat="server"></uc6:notresolved><uc1:notnews id="NotNews1" runat="server"></uc1:notnews><uc4:asktotalcents id="AskTotalCents1" runat="server"></uc4:asktotalcents><uc2:groupinfor id="GroupInfor1" runat="server"></uc2:groupinfor><uc9:autoaskhelp id="AutoAskHelp1" runat="server"></uc9:autoaskhelp></td>
						<td width="10" valign="top"></td>
						<td width="556" valign="top">
							<table cellspacing="0" cellpadding="0" width="100%" border="0">
								<tr>
									<td height="8"></td>
								</tr>
								<tr>
									<td>
										<div class="line4"></div>
									</td>
								</tr>
								<tr>
									<td height="8"></td>
								</tr>
							</table>
							<table cellspacing="0" cellpadding="0" width="100%" border="0">
								<tr>
									<td width="40"><ul class="daohang_zhidao">&gt;&gt;</li>                      
                              </td>
									<td width="100"><ul class="daohang_zhidao"><a href="Index.aspx" target="_self" class="a11">&nbsp;&nbsp;智道首页</a></li>                               </td>
									<td width="80"><ul class="daohang_zhidao" onmouseover="AnswerL();" onmouseout="AnswerOutL();"><a href="javascript:void(0);" target="_self" class="a11">&nbsp;&nbsp;选择分类</a></li></td>
									<td width="80"><ul class="daohang_zhidao"><a href="TotalCents.aspx" target="_self" class="a11">&nbsp;&nbsp;积分规则</a></li></td>
									<td width="80"><ul class="daohang_zhidao"><a href="AgentTell.aspx" target="_self" class="a11" rel="nofollow">&nbsp;&nbsp;我要提问</a></li></td>
									<td align="right" width="80">                              
                              </td>
								</tr>
							</table>
							<div class="line4"></div>
							<br />
							<ul class="underline">&gt;
&gt; <font class="fon_t1">
<asp:Literal ID="Literal1" runat="server"></asp:Literal></font> <font class="font_c">问题已经解决</font>　　　 &nbsp; &lt;〈<font class="fon_t1">
<asp:Literal ID="Literal2" runat="server"></asp:Literal></font>&nbsp;<font class="font_c">问题正在等待您来回答</font></ul><uc5:askcentsorder id="AskCentsOrder1" runat="server"></uc5:askcentsorder></td>
						<td width="10" valign="top"></td>
						<td width="190" valign="top">
							<TABLE cellSpacing="0" cellPadding="0" width="100%" border="0">
								<TR>
									<TD>
										<div class="tuijian">荐推问题</div>
									</TD>
								</TR>
								<TBODY>
									<tr>
										<td height="6"></td>
									</tr>
									<tr>
										<td>
											<div class="line4"></div>
										</td>
									</tr>
									<tr>
										<td height="6"></td>
									</tr>
								</TBODY>
							</TABLE>
							<uc7:recommendask id="RecommendAsk1" runat="server"></uc7:recommendask>
							<table cellspacing="0" cellpadding="0" width="100%" border="0">
								<tbody>
									<tr>
										<td height="10"></td>
									</tr>
									<tr>
										<td>
											<TABLE cellSpacing="0" cellPadding="0" width="100%" border="0">
												<TR>
													<TD>
														<div class="tuijian">已解决问题</div>
													</TD>
												</TR>
												<TBODY>
													<tr>
														<td height="6"></td>
													</tr>
													<tr>
														<td>
															<div class="line4"></div>
														</td>
													</tr>
													<tr>
														<td height="6"></td>
													</tr>
												</TBODY>
											</TABLE>
											<uc6:resolved id="Resolved1" runat="server"></uc6:resolved>
										</td>
									</tr>
								</tbody>
							</table>
						</td>
					</tr>
				</table>
				<br>
				<uc4:cuttentposition id="CurrentPosition1" runat="server"></uc4:cuttentposition>
				<br>
				<div align="center">
					
				</div>
				<br>
				<uc3:footer id="Footer1" runat="server"></uc3:footer>
		</form>
	</body>
</HTML>
