/*
 * Gives the designer a static preview of the date-time control. Initialize swaps the placeholder
 * instance for the component being designed, and GetDesignTimeHtml draws a text box holding its
 * trimmed ControlText beside an image from the resource handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
namespace JalneMex.Web.UI.WebControls.EzDateTimeControl
{
	/// <summary>
	/// DateTimeSelect 在designer;
	/// </summary>
	public class DateTimeSelectControlDesigner : ControlDesigner
	{

		DateTimeSelectControl datetime = new DateTimeSelectControl();
		public override void Initialize(System.ComponentModel.IComponent component)
		{
			base.Initialize (component);
			datetime = (DateTimeSelectControl)component;
		}	
		/// <summary>
		/// 绘制控件
		/// </summary>
		public override string GetDesignTimeHtml()
		{
			string str="";
			str="<input type=text size=12 value='"+datetime.ControlText.Trim()+"'>"+
				"<image src='EzWebResource.axd?FactoryType=Image&ImageName=datetime'>";

			return  str;
		}

	}
}
