/*
 * Image button that blurs itself on focus and can carry an extra client-side click script, kept in
 * view state so it survives postbacks.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using JalneMex.Data;
using JalneMex.Web;
using JalneMex.Web.UI.WebControls;


namespace SystemControls.Controls
{
	/// <summary>
	/// MyImageButton 的摘要说明。
	/// </summary>

	[DefaultProperty("EzOnClientClick")]
	
	public class MyImageButton : ImageButton
	{
		/// <summary>
		/// EzOnClientClick添加客户端脚本的click事件
		/// </summary>
		[Description("添加客户端脚本Click事件")]
		[Browsable(true)]
		public string EzOnClientClick
		{
			set{ViewState["EzOnClientClick"]=value;}
			// An unset value reads as an empty string, which is the case the render check tests
			// for.
			get{return ViewState["EzOnClientClick"]==null?"":ViewState["EzOnClientClick"].ToString();}
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender (writer);
			writer.AddAttribute("onfocus", "javascript:return this.blur();");
			
			// An empty script adds no onclick attribute, leaving only what the base render wrote.
			if(this.EzOnClientClick!="")
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick,this.EzOnClientClick);
			}
		} 
	}
}
