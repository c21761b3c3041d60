/*
 * Declares the button sets and icons a dialog message box can show, each selected by a named enum
 * value.
 */
namespace JalneMex.Web.UI.WebControls.EzDialogWindow
{
    #region 属性枚举设置
    /// <summary>
    /// 消息框显示按扭
    /// </summary>
    public enum DialogMessageBoxButtons
    {
        OK,
        OKCancel,
        RetryCancel,
        YesNo,
        YesNoCancel,
    }
    /// <summary>
    /// 消息框显示图表
    /// </summary>
    public enum DialogMessageBoxIcon
    {
        None,
        Exclamation,
        Information,
        Question,
        Stop,
    }
    #endregion

}
