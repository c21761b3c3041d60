/*
 * Design-time behaviour for ScrollingPanel that mirrors its ScrollbarVisibility setting as a CSS
 * overflow style on the design surface. When the behaviour attaches, the panel's current value is
 * pushed through MapPropertyToStyle. That method maps Auto to auto, Visible to scroll and None to
 * visible.
 */
using System;
using System.Security.Permissions;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;

namespace JalneMex.Web.UI.WebControls.EzPanel
{
    /// <summary>
    /// EZPanel的设计期行为
    /// </summary>
    public class ScrollingPanelDesigner : PanelDesigner
    {
        #region Methods

        protected override void MapPropertyToStyle(string propertyName, object propertyValue)
        {
            // Null names or values, and any property other than ScrollbarVisibility, set no style
            // and are not passed to the base mapping.
            if (propertyName == null || propertyValue == null)
            {
                return;
            }
            if (propertyName.Equals("ScrollbarVisibility") && propertyValue is ScrollbarVisibilityStyles)
            {
                // Errors from setting the style are swallowed, which leaves the surface style
                // unchanged.
                try
                {
                    ScrollbarVisibilityStyles scrollbarVisibility = (ScrollbarVisibilityStyles)propertyValue;
                    if (scrollbarVisibility == ScrollbarVisibilityStyles.Auto)
                    {
                        this.Behavior.SetStyleAttribute("overflow", true, "auto",true);
                    }
                    if (scrollbarVisibility == ScrollbarVisibilityStyles.Visible)
                    {
                        this.Behavior.SetStyleAttribute("overflow", true, "scroll",true);
                    }
                    if (scrollbarVisibility == ScrollbarVisibilityStyles.None)
                    {
                        this.Behavior.SetStyleAttribute("overflow", true, "visible",true);
                    }
                }
                catch (Exception)
                { }
            }
        }
        #endregion
        #region 一些必须重置的方法和属性

        protected override void OnBehaviorAttached()
        {
            base.OnBehaviorAttached();
            // The component must be a ScrollingPanel; the cast throws for any other type.
            ScrollingPanel SPControl = (ScrollingPanel)this.Component;
            ScrollbarVisibilityStyles scrollbarVisibility = SPControl.ScrollbarVisibility;
            MapPropertyToStyle("ScrollbarVisibility", scrollbarVisibility);

        }
        #endregion



    }
}
