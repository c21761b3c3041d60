/*
 * A Button that keeps a client-side script in view state and writes it as the onclick attribute
 * when it renders.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace JalneMex.Web.UI.WebControls.EzButton
{
	[ToolboxData("<{0}:EzBaseButton runat=server></{0}:EzBaseButton>")]
	[DefaultProperty("Text")]  
	public class EzBaseButton : Button
	{
		/// <summary>
		/// 按钮要求执行的客户端脚本
		/// </summary>
		[Bindable(false),
		DefaultValue(""),
		Browsable(true)]
		public string EzOnClientScript
		{
			get
			{
				if(ViewState["EzOnClientScript"]==null)
					return "";
				else
					return ViewState["EzOnClientScript"].ToString();
			}
			set
			{
				ViewState["EzOnClientScript"]=value;
			}
		}
		protected override void AddAttributesToRender(HtmlTextWriter writer) 
		{
			//为按钮添加要执行的代码
			base.AddAttributesToRender(writer);
			//响应OnclienCLick事件
			if(ViewState["EzOnClientScript"]!=null)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, ViewState["EzOnClientScript"].ToString());
			}
		}
	}
}
