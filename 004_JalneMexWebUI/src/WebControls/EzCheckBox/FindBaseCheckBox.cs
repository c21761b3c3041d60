/*
 * Extends the checkbox with search settings kept in view state so they survive postbacks: a filter
 * condition string, a filter expression that defaults to FilterExpression.One, and a default
 * object.
 */
using System.Security.Principal;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalneMex.Common;

namespace JalneMex.Web.UI.WebControls.EzCheckBox
{
	public class FindBaseCheckBox:BaseCheckBox,IEzFindControl
	{	
		MyConvert convert=new MyConvert();

		public FindBaseCheckBox()
		{
							
		}
		
		#region IEzFindControl 成员

		public string FilterCondition
		{
			get
			{				
				return convert.ToString(ViewState["FilterCondition"]);
			}
			set
			{
				ViewState["FilterCondition"]=value;
			}
		}

		public FilterExpression FindExpression
		{
			get
			{
				// Until a value is set, the expression reads as FilterExpression.One rather than
				// failing on the cast.
				if (ViewState["FindExpression"]==null) return FilterExpression.One ;
				return (FilterExpression)ViewState["FindExpression"];
			}
			set
			{
				ViewState["FindExpression"] = value ;
			}
		}

		#endregion

		#region IMyControl 成员

		public object DefaultObject
		{
			get
			{
				if (ViewState["DefaultObject"] != null) return ViewState["DefaultObject"];
				else return null ;
			}
			set
			{
				ViewState["DefaultObject"] = value;
			}
		}

		#endregion
	}
}
