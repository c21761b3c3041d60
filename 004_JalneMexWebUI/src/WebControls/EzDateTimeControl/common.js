// 日期选择控件的脚本:打开日历窗口,日历把选中的日期写回文本框 EzDateTimeField
var EzDateTimeField = null;
function fPopDateTimeUpDlg(url, field, name, left, top, width, height)
{
	if (field.readOnly) return false;
	EzDateTimeField = field;
	var win = window.open(url, name, "left=" + left + ",top=" + top + ",width=" + width + ",height=" + height + ",status=no,toolbar=no,menubar=no,scrollbars=no,resizable=yes");
	if (win) win.focus();
	return false;
}
