<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_tool.DataBackup" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>数据备份</title></head>
<body>
	<form id="form1" runat="server">
		<h3>数据备份</h3>
		备份目录：<asp:TextBox ID="TextBox1" runat="server" Text="/App_Data/" /> <asp:Button ID="Button1" runat="server" Text="备份数据库" OnClick="Button1_Click" />
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:BoundColumn DataField="Id" HeaderText="编号" />
				<asp:BoundColumn DataField="UploadName" HeaderText="目录" />
				<asp:BoundColumn DataField="BackFileName" HeaderText="文件" />
				<asp:BoundColumn DataField="SysUserName" HeaderText="备份人" />
				<asp:ButtonColumn CommandName="Upload" Text="下载" />
				<asp:ButtonColumn CommandName="DeleteR" Text="删除" />
			</Columns>
		</ez:EzBaseDataGrid>
	</form>
</body>
</html>
