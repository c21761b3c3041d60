namespace JalneMex.Web.UI.WebControls.EzDialogWindow
{
    /// <summary>
    /// 显示消息框结果事件，返回消息框的值
    /// </summary>
    public delegate void DialogResultEventHandler(object sender, DialogResultEventArgs e);
}
