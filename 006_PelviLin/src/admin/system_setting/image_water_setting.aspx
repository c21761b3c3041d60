<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.admin.system_setting.ImageWater_Setting" %>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>图片水印设置</title></head>
<body>
	<form id="form1" runat="server" enctype="multipart/form-data">
		<h3>图片水印设置</h3>
		<q:SystemPanel ID="SystemPanel1" runat="server" TableName="HR_BaseInfor">
			<ez:BaseLabel ID="BaseLabel1" runat="server" ColumnName="Id" ColumnType="NumberType" Visible="false" />
			水印类型：<ez:BaseRadioButtonGroup ID="BaseRadioButtonGroup2" runat="server" ColumnName="ImageWaterType" ColumnType="NumberType"><ez:BaseRadioButton ID="BaseRadioButton3" runat="server" GroupName="ImageWaterType" ControlValue="0" Text="文字" /><ez:BaseRadioButton ID="BaseRadioButton4" runat="server" GroupName="ImageWaterType" ControlValue="1" Text="图片" /></ez:BaseRadioButtonGroup>
			水印文字：<ez:BaseTextBox ID="BaseTextBox2" runat="server" ColumnName="ImageWaterText" /><br />
			字体：<ez:BaseDropDownList ID="BaseDropDownList1" runat="server" ColumnName="ImageWaterFont"><asp:ListItem Value="宋体">宋体</asp:ListItem><asp:ListItem Value="黑体">黑体</asp:ListItem><asp:ListItem Value="Arial">Arial</asp:ListItem></ez:BaseDropDownList>
			字号：<ez:BaseDropDownList ID="BaseDropDownList2" runat="server" ColumnName="ImageWaterSize" ColumnType="NumberType"><asp:ListItem Value="10">10</asp:ListItem><asp:ListItem Value="12">12</asp:ListItem><asp:ListItem Value="14">14</asp:ListItem><asp:ListItem Value="16">16</asp:ListItem><asp:ListItem Value="20">20</asp:ListItem><asp:ListItem Value="24">24</asp:ListItem></ez:BaseDropDownList>
			颜色：<ez:BaseDropDownList ID="BaseDropDownList3" runat="server" ColumnName="ImageWaterColor"><asp:ListItem Value="White">白色</asp:ListItem><asp:ListItem Value="Black">黑色</asp:ListItem><asp:ListItem Value="Red">红色</asp:ListItem><asp:ListItem Value="Gray">灰色</asp:ListItem></ez:BaseDropDownList><br />
			透明度：<ez:BaseDropDownList ID="BaseDropDownList4" runat="server" ColumnName="ImageWaterAlpha" ColumnType="NumberType"><asp:ListItem Value="0.3">0.3</asp:ListItem><asp:ListItem Value="0.5">0.5</asp:ListItem><asp:ListItem Value="0.8">0.8</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem></ez:BaseDropDownList>
			位置：<ez:BaseDropDownList ID="BaseDropDownList5" runat="server" ColumnName="ImageWaterPosition" ColumnType="NumberType"><asp:ListItem Value="0">左上</asp:ListItem><asp:ListItem Value="1">左下</asp:ListItem><asp:ListItem Value="2">右上</asp:ListItem><asp:ListItem Value="3">右下</asp:ListItem></ez:BaseDropDownList><br />
			<ez:BaseDropDownList ID="BaseDropDownList6" runat="server" Visible="false" />
			水印图片：<asp:Image ID="Image1" runat="server" /><ez:BaseLabel ID="BaseLabel2" runat="server" ColumnName="ImageWaterUrl" /><br />
			上传图片：<ez:BaseUploadFile ID="BaseUploadFile1" runat="server" />（允许的类型：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" Columns="60" />）<br />
			<q:SaveButton ID="SaveButton1" runat="server" Text="保存" OnClick="SaveButton1_Click" />
		</q:SystemPanel>
	</form>
</body>
</html>
