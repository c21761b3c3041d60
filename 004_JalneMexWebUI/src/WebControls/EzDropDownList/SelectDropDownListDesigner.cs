/*
 * Supplies the design-surface preview for a SelectControl. Initialize keeps the component being
 * designed, and GetDesignTimeHtml draws a text box sized and filled from it, followed by an image
 * served through EzWebResource.axd.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Principal;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalneMex.Common;

namespace JalneMex.Web.UI.WebControls.EzDropDownList
{
	public class SelectDropDownListDesigner :System.Web.UI.Design.ControlDesigner 
	{
        private SelectControl selectControl = null ;
        
		public SelectDropDownListDesigner()
		{			
		}

        public override string GetDesignTimeHtml()
        {
            string designTimeHtml = "" ;
            // Initialize must run first, because selectControl stays null until then.
            designTimeHtml = "<input type=text style=\"width:'" + selectControl.TextWidth + "'\" value='" + selectControl.ControlText.Trim() + "' id='" + selectControl.ID + "'><image src='EzWebResource.axd?FactoryType=Image&ImageName=SelectUpDown'>" ;
            return designTimeHtml; 
        }

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			this.selectControl = (SelectControl)component ;
		}

		
	}

	
}
