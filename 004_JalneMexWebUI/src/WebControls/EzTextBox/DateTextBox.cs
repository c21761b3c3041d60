/*
 * A TextBox that shows a date string reformatted through DateConvertService using DateFormat and
 * an optional TimeFormat stored in ViewState. The unformatted input is kept in ControlValue.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using JalneMex.XML;
using JalneMex.Service;

namespace JalneMex.Web.UI.WebControls.EzTextBox
{
	/// <summary>
	/// 这是一个可以格式化显示时间的TextBox
	/// </summary>
	public class DateTextBox : BaseTextBox, IEzControl, IMyControl
	{
		#region 设置DateTextBox的基本属性

		/// <summary>
		/// 作为一般Web控件在web页上显示的字符串
		/// </summary>
		public string ControlText
		{
			get{return this.Text;}
			set
			{
				// TimeFormat is used only when DateFormat is also set; without DateFormat the
				// value is shown unchanged.
				if(this.ViewState["DateFormat"]!=null)
				{
					if(this.ViewState["TimeFormat"]!=null)
					{
						this.Text = DateConvertService.DateTimeConvert(value,this.ViewState["DateFormat"].ToString(),this.ViewState["TimeFormat"].ToString());
					}
					else
					{
						this.Text = DateConvertService.DateTimeConvert(value,this.ViewState["DateFormat"].ToString());
					}
				}
				else
					this.Text = value ;
				// Keeps the raw input alongside the formatted Text, so data handling does not
				// depend on the display format.
				this.ControlValue = value;
			}
		}

		/// <summary>
		/// 日期显示格式
		/// </summary>
		public string DateFormat
		{
			get
			{
				// An unset format reads as "", while ControlText tests ViewState for null, so the
				// two can differ.
				if(this.ViewState["DateFormat"] != null)
					return this.ViewState["DateFormat"].ToString();
				else
					return "";
			}
			set{this.ViewState["DateFormat"] = value;}
		}
		/// <summary>
		/// 时间显示格式
		/// </summary>
		public string TimeFormat
		{
			get
			{
				if(this.ViewState["TimeFormat"] != null)
					return this.ViewState["TimeFormat"].ToString();
				else
					return "";
			}
			set{this.ViewState["TimeFormat"] = value;}
		}
		#endregion
	}
}
