<%@ Control Language="c#" AutoEventWireup="true" Codebehind="WebUserControl1.ascx.cs" Inherits="PelviLin.UserControl.WebUserControl1" TargetSchema="http://schemas.microsoft.com/intellisense/ie5"%>
<TABLE id="Table27" cellSpacing="0" cellPadding="0" width="140" border="0">
	<TR>
		<TD height="8"></TD>
	</TR>
	<TR>
		<TD>
			<TABLE id="Table28" cellSpacing="0" cellPadding="0" width="130" align="center" border="0">
				<TR>
					<TD class="left">&gt;&nbsp;&nbsp;搜索行业内 	<asp:label id="Label1" runat="server"></asp:label>信息</TD>
				</TR>
				<TR>
					<TD height="6"></TD>
				</TR>
				<TR>
					<TD class="left">
					
						<asp:TextBox id="TextBox1" runat="server" Width="120px" CssClass="input"></asp:TextBox></TD>
				</TR>
				<TR>
					<TD height="3"></TD>
				</TR>
				<TR>
					<TD align="center">
					
						<asp:DropDownList id="DropDownList1" runat="server" Width="120px">
							<asp:ListItem Value="ComName">在焦点公司中搜索</asp:ListItem>
							<asp:ListItem Value="InforTitle">在焦点资讯中搜索</asp:ListItem>
							<asp:ListItem Value="ProTitle">在产品信息中搜索</asp:ListItem>
							<asp:ListItem Value="BuyTitle">在采购信息中搜索</asp:ListItem>
						</asp:DropDownList></TD>
				</TR>
				<TR>
					<TD height="3"></TD>
				</TR>
				<TR>
					<TD class="left">
					
						<asp:Button id="Button1" runat="server" Width="120px" CssClass="button" Text="快速搜索"></asp:Button></TD>
				</TR>
			</TABLE>
		</TD>
	</TR>
	<TR>
		<TD height="6"></TD>
	</TR>
	<TR>
		<TD>
			<TABLE id="Table5" height="27" cellSpacing="0" cellPadding="0" width="140" border="0">
				<TR>
					<TD>
						<div class="tuijian">行业门户站点</div>
					</TD>
				</TR>
				<TR>
					<TD height="6"></TD>
				</TR>
				<TR>
					<TD>
						<div class="line4"></div>
					</TD>
				</TR>
				<TR>
					<TD height="6"></TD>
				</TR>
			</TABLE>
			<asp:literal id="Literal1" runat="server"></asp:literal>
		</TD>
	</TR>
	<TR>
		<TD height="10"></TD>
	</TR>
</TABLE>
