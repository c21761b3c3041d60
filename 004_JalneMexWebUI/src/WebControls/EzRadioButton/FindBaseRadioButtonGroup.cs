/*
 * A radio button group used as a search field, with the same IEzFindControl members as the find
 * drop-down list: filter condition, comparison kind and default object, each stored in ViewState.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
//===============RadionButton======================

namespace JalneMex.Web.UI.WebControls.EzRadioButton
{
    public class FindBaseRadioButtonGroup : BaseRadioButtonGroup, IEzFindControl
    {
        #region 接口实现

        JalneMex.Common.MyConvert convert=new JalneMex.Common.MyConvert();

        public string FilterCondition
        {
            get
            {
                // The ViewState entry is passed through MyConvert.ToString, including when it is
                // unset.
                return convert.ToString(ViewState["FilterCondition"]);
            }
            set
            {
                ViewState["FilterCondition"] = value;
            }
        }
        public JalneMex.Common.FilterExpression FindExpression
        {
            get
            {
                // LIKE is the comparison when none has been set.
                if (ViewState["FindExpression"] == null)
                    return JalneMex.Common.FilterExpression.LIKE;
                else
                    return (JalneMex.Common.FilterExpression)ViewState["FindExpression"];
            }
            set
            {
                ViewState["FindExpression"] = value;
            }
        }
        public object DefaultObject
        {
            get
            {
                // Null until a default object is assigned; the stored object is returned
                // unchanged.
                if (ViewState["DefaultObject"] != null)
                    return ViewState["DefaultObject"];
                else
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
