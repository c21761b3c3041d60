<%@ Page Language="C#" AutoEventWireup="true" Inherits="Send" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>在线支付</title></head>
<body onload="document.forms[0].submit();">
	<form method="post" action="/Md5PayGateway.aspx">
		<input type="hidden" name="v_mid" value="<%= v_mid %>" />
		<input type="hidden" name="v_oid" value="<%= v_oid %>" />
		<input type="hidden" name="v_amount" value="<%= v_amount %>" />
		<input type="hidden" name="v_moneytype" value="<%= v_moneytype %>" />
		<input type="hidden" name="v_url" value="<%= v_url %>" />
		<input type="hidden" name="v_md5info" value="<%= v_md5info %>" />
		<input type="hidden" name="remark1" value="<%= remark1 %>" />
		<input type="hidden" name="remark2" value="<%= remark2 %>" />
		正在转到支付网关……<input type="submit" value="支付" />
	</form>
</body>
</html>
