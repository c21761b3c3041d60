/*
 * Text box built on BaseTextBox that also carries the IEzFindControl query settings, keeping each
 * in ViewState so it survives postbacks. FilterCondition is read back through MyConvert.ToString,
 * and FindExpression falls back to FilterExpression.Like when never set. DefaultObject returns
 * whatever was stored, or null when nothing was.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace JalneMex.Web.UI.WebControls.EzTextBox
{
	/// <summary>
	/// FindBaseTextBox 的摘要说明。
	/// </summary>
	public class FindBaseTextBox:BaseTextBox,IEzFindControl
	{
		private JalneMex.Common.MyConvert convert = new JalneMex.Common.MyConvert();

		#region IEzFindControl 成员//查询相关属性

		public string FilterCondition
		{
			get
			{
				return convert.ToString(this.ViewState["FilterCondition"]);
			}
			set
			{
				this.ViewState["FilterCondition"]=value;
			}
		}

		public JalneMex.Common.FilterExpression FindExpression
		{
			get
			{
                // An unset value gives Like; once set, the stored enum value is unboxed.
                if (this.ViewState["FindExpression"]==null)
					
					return JalneMex.Common.FilterExpression.Like;
				else

                    return (JalneMex.Common.FilterExpression)this.ViewState["FindExpression"];
			}
			set
			{
				this.ViewState["FindExpression"]=value;
			}
		}

		public object DefaultObject//查询默认值
		{
			get
			{
				if (this.ViewState["DefaultObject"] != null)
					return this.ViewState["DefaultObject"];
				else
					return null;
			}
			set
			{
				this.ViewState["DefaultObject"] = value;
			}
		}

		#endregion

		public FindBaseTextBox()
		{
		}

	}
}
