/*
 * A radio button that keeps search settings in ViewState for IEzFindControl: a filter condition
 * string, the comparison expression and a default value, all preserved across postbacks.
 */
using System.Web.UI.WebControls;

namespace JalneMex.Web.UI.WebControls.EzRadioButton
{
    /// <summary>
    /// FindBaseRadioButton 的摘要说明
    /// </summary>
    public class FindBaseRadioButton : BaseRadioButton,IEzFindControl
    {
        #region 数据成员
        /// <summary>
        /// Helper that turns the FilterCondition ViewState entry into a string.
        /// </summary>
        private JalneMex.Common.MyConvert convert = new JalneMex.Common.MyConvert();

        /// <summary>
        /// 搜索条件字符串
        /// </summary>
        public string FilterCondition
        {
            get {
                return convert.ToString(ViewState["FilterCondition"]);
            }
            set {
                ViewState["FilterCondition"] = value;
            }
        }

        /// <summary>
        /// 搜索所用的表达式
        /// </summary>
        public JalneMex.Common.FilterExpression FindExpression
        {
            get
            {
                // When never set, this reads as EqualTo; a stored value is cast back to
                // FilterExpression.
                if (ViewState["FindExpression"] == null)
                    return JalneMex.Common.FilterExpression.EqualTo;
                return (JalneMex.Common.FilterExpression)ViewState["FindExpression"];
            }
            set
            {
                ViewState["FindExpression"] = value;
            }

        }
        /// <summary>
        /// 设置控件默认值
        /// </summary>
        public object DefaultObject
        {
            get
            {
                // Returns the stored object as is, or null when none has been set; no type
                // conversion is done.
                if (ViewState["DefaultObject"] != null)
                    return ViewState["DefaultObject"];
                return null;
            }
            set
            {
                ViewState["DefaultObject"] = value;
            }
        }

        #endregion

    }
}
