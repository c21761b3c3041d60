// 选择控件的弹出窗口:打开列表页,列表页调用 opener.fPopUpReturn 把选中的文字和各参数的值写回
var EzPopUpTarget = null;
function fPopUpDlg(textField, url, ctls, parmNames, title, width, height, filter)
{
	if (textField.readOnly) return false;
	EzPopUpTarget = { text: textField, ctls: ctls, names: parmNames };
	var win = window.open(url + (url.indexOf("?") < 0 ? "?" : "&") + "Filter=" + encodeURIComponent(filter == null ? "" : filter), "EzPopUp", "width=" + width + ",height=" + height + ",status=no,toolbar=no,menubar=no,scrollbars=yes,resizable=yes");
	if (win) { win.focus(); try { win.document.title = title; } catch (e) { } }
	return false;
}
// text:显示的文字;values:以参数名为键的值
function fPopUpReturn(text, values)
{
	if (!EzPopUpTarget) return;
	EzPopUpTarget.text.value = text;
	for (var i = 0; i < EzPopUpTarget.ctls.length; i++)
	{
		var name = EzPopUpTarget.names[i];
		if (EzPopUpTarget.ctls[i] && values && values[name] != null) EzPopUpTarget.ctls[i].value = values[name];
	}
}
