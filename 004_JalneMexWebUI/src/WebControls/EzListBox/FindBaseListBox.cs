/*
 * List box that carries search settings in ViewState: a filter condition read through MyConvert, a
 * FilterExpression mode and a default object.
 */
namespace JalneMex.Web.UI.WebControls.EzListBox
{
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// FindBaseListBox”用来实现查找功能”
	/// </summary>
	public class FindBaseListBox : BaseListBox,IEzFindControl
	{
		private JalneMex.Common.MyConvert convert = new JalneMex.Common.MyConvert();
		public FindBaseListBox():base()
		{
		}

		public string FilterCondition 
		{
            get
            {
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
				// An unset mode reads as FilterExpression.Before.
				if(ViewState["FindExpression"] == null)
					return JalneMex.Common.FilterExpression.Before;
				else return (JalneMex.Common.FilterExpression)ViewState["FindExpression"];
			}
			set
				{
					ViewState["FindExpression"]= value;
				}
		}

		public object DefaultObject
		{
			get
			{
                // DefaultObject reads as null until it is set, and whatever is stored must be
                // something ViewState can persist.
                if (ViewState["DefaultObject"] != null)
					return ViewState["DefaultObject"]; 
				else
					return null;
			}
			set
			{
				ViewState["DefaultObject"]= value;
			}
		}
	}
}
