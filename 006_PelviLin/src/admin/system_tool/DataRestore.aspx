<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_tool.DataRestore" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>数据恢复</title></head>
<body>
	<form id="form1" runat="server">
		<h3>数据恢复</h3>
		备份目录：<asp:TextBox ID="TextBox1" runat="server" Text="/App_Data/" />
		<ez:EzBaseDataGrid ID="EzBaseDataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemCommand="EzBaseDataGrid1_ItemCommand" OnPageNavigate="EzBaseDataGrid1_PageNavigate">
			<Columns>
				<asp:BoundColumn DataField="Id" HeaderText="编号" />
				<asp:BoundColumn DataField="BackFileName" HeaderText="文件" />
				<asp:BoundColumn DataField="UploadName" HeaderText="目录" />
				<asp:BoundColumn DataField="SysUserName" HeaderText="备份人" />
				<asp:ButtonColumn CommandName="Restore" Text="恢复" />
			</Columns>
		</ez:EzBaseDataGrid>
	</form>
</body>
</html>
