/*
 * Extends BaseDropDownList with the search settings of a find control, kept in view state: a
 * filter condition string, the comparison to apply, which is Equal until set, and a default
 * object, which is null until set. It adds no behaviour of its own; the values are only stored and
 * returned.
 */
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Security;
using JalneMex.Common;

namespace JalneMex.Web.UI.WebControls.EzDropDownList
{
	public class FindBaseDropDownList : BaseDropDownList,IEzFindControl 
	{
		private MyConvert convert = new MyConvert();
		public FindBaseDropDownList()
		{
		}

        #region IEzFindControl 成员

        public string FilterCondition
        {
            get
            {
                return convert.ToString(ViewState["FilterCondition"]);
            }
            set { ViewState["FilterCondition"] = value; }
        }

        public FilterExpression FindExpression
        {
            get
            {
                if (ViewState["FindExpression"] == null)
                    return FilterExpression.Equal;
                else
                    return (FilterExpression)ViewState["FindExpression"];
            }
            set { ViewState["FindExpression"] = value; }
        }

        public object DefaultObject
        {
            get
            {
                if (ViewState["DefaultObject"] != null)
                    return ViewState["DefaultObject"];
                else
                    return null;
            }
            set { ViewState["DefaultObject"] = value; }
        }

        #endregion
    }
}
