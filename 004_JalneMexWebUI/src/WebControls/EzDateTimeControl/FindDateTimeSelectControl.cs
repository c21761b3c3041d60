/*
 * A date-time selector that also acts as a search field. It keeps a filter condition, a comparison
 * expression and a default value in ViewState, so they persist across postbacks.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalneMex.Common ;

namespace JalneMex.Web.UI.WebControls.EzDateTimeControl
{
    [ToolboxData("<{0}:FindDateTimeSelectControl runat=server></{0}:FindDateTimeSelectControl>")]
    public class FindDateTimeSelectControl : JalneMex.Web.UI.WebControls.EzDateTimeControl.DateTimeSelectControl ,IEzFindControl
	{
        private JalneMex.Common.MyConvert convert = new MyConvert();

        #region IEzFindControl 成员
        /// <summary>
        /// 查询条件
        /// </summary>
        public string FilterCondition
        {
            get
            {
                return convert.ToString(this.ViewState["FilterCondition"]) ;
            }
            set
            {
                this.ViewState["FilterCondition"] = value ;
            }
        }

        public JalneMex.Common.FilterExpression FindExpression
        {
            get
            {
                // An unset expression reads as EqualTo, so a control left unconfigured compares by
                // equality.
                if (this.ViewState["FindExpression"] == null)
                    return FilterExpression.EqualTo;
                return (JalneMex.Common.FilterExpression)this.ViewState["FindExpression"];
            }
            set
            {
                this.ViewState["FindExpression"] = value;
            }
        }

        /// <summary>
        /// 第一个值
        /// </summary>
        public  object DefaultObject
        {
            get
            {
                // Returns null until a value is assigned. Anything stored here must be
                // serializable into ViewState.
                if (this.ViewState["DefaultObject"] != null)
                    return this.ViewState["DefaultObject"] ;
                return null ;
            }
            set
            {
                this.ViewState["DefaultObject"] = value ;
            }
        }
        #endregion

    }
}
