/*
 * Label that formats the value given to ControlText through DateConvertService. It uses DateFormat
 * and, when present, TimeFormat from ViewState, and keeps the raw value in ControlValue.
 */
namespace JalneMex.Web.UI.WebControls.EzLabel
{
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using JalneMex.Common;
	using JalneMex.Service;
	/// <summary>
	///		DateLabel 的摘要说明。
	/// </summary>
	public class DateLabel : BaseLabel,IEzControl,IMyControl
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public DateLabel():base()
		{

		}

		#region IEzControl 成员

		public string ControlText
		{
			get
			{
				return this.Text ;
			}
			set 
			{
				// The check looks at the stored key rather than the getter, so a DateFormat
				// explicitly set to an empty string still goes through conversion. TimeFormat is
				// used only together with DateFormat.
				if(ViewState["DateFormat"]!=null)
				{
					if(ViewState["TimeFormat"]!=null)
						this.Text =DateConvertService.DateTimeConvert(value,ViewState["DateFormat"].ToString(),ViewState["TimeFormat"].ToString());
					else
						this.Text =DateConvertService.DateTimeConvert(value,ViewState["DateFormat"].ToString());
				}
				else
					 this.Text =value;

				ControlValue = value;
			}
		}

		/// <summary>
		/// 日期显示格式属性
		/// </summary>
		public string DateFormat
		{
			get
			{
				if(ViewState["DateFormat"] !=null)
					return ViewState["DateFormat"].ToString();
				return "";
			}
			set 
			{
				ViewState["DateFormat"] = value ;
			}
		}

		/// <summary>
		/// 时间显示格式属性
		/// </summary>
		public string TimeFormat
		{
			get
			{
				if(ViewState["TimeFormat"] !=null)
					return ViewState["TimeFormat"].ToString();
				return "";
			}
			set 
			{
				ViewState["TimeFormat"] = value ;
			}
		}

		#endregion
	}
}
