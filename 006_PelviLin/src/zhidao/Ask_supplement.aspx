<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelviLin.zhidao.Ask_supplement" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>问题补充</title>
<script type="text/javascript">
function CheckRight() { if (document.getElementById('MuliteTextBox1').value.replace(/^\s+|\s+$/g, '') == '') { alert('输入问题补充！'); return false; } return true; }
</script>
</head>
<body>
<form id="form1" runat="server">
<p>问题：<asp:Literal ID="Literal1" runat="server" /></p>
<p>问题补充：<br /><ez:MuliteTextBox ID="MuliteTextBox1" runat="server" Rows="6" Columns="50" /></p>
<asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
</form>
</body>
</html>
