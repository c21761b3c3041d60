/*
 * A designer that renders the control's normal design-time HTML, showing a bracketed placeholder
 * when the Text property is empty and restoring the empty value afterwards.
 */
using System.ComponentModel;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;

namespace JalneMex.Web.UI.WebControls.EzDialogWindow
{
	public class OpenerDesigner : ControlDesigner
	{
		/// <summary>
		/// 这两行代码的作用,是为了在webform 设计界面中
		/// ,不被设计器设计时中文字符的异常影响
		/// 大致为,设计器运行该function 时,将text 属性改为[ID] 的格式,一般设计器能够正常读取这个属性,
		/// 避免了中文字符出错
		/// 然后将属性改回空白,显示出来没有文本,便于用户设计
		/// </summary>
		/// <returns></returns>
		public override string GetDesignTimeHtml()
		{
			PropertyInfo textProperty=Component.GetType().GetProperty("Text");
			bool isEmpty=false;

			if (textProperty != null) 
			{
				if(textProperty.GetValue(Component,null).ToString().Length==0)
				{
					isEmpty=true;
                    PropertyInfo idProperty = Component.GetType().GetProperty("ID");
                    string id = idProperty.GetValue(Component, null) as string;

				    if (id != null)
				    {
				       // For an ID of "opener1", the placeholder text is "[opener1]".
				       textProperty.SetValue(Component, "[" + id + "]", null);
				    }
				    else
				    {
                       textProperty.SetValue(Component, "[Text]", null);
				    }
			    
                }
			}

			string html = base.GetDesignTimeHtml();
			
			if(isEmpty)
			{
				// Restored only when the placeholder was set, so a non-empty Text is never
				// changed.
				textProperty.SetValue(Component,"",null);
			}
			return html;
		}
	}
}
