/*
 * Keeps a panel's scroll position across postbacks. During PreRender it registers hidden fields
 * for the X and Y offsets and asks the page to pass it posted data. On the next request
 * LoadPostData copies those fields into scrollX and scrollY, which are written out again. When the
 * panel is visible, scripted and scrollable, it also adds an embedded script once per page, lists
 * its client id in a page array and registers an init call.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Web.UI;
using System.ComponentModel.Design;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts ;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design ;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using JalneMex.Common;
using JalneMex.Web.Service ; 

namespace JalneMex.Web.UI.WebControls.EzPanel
{
    [Designer(typeof(ScrollingPanelDesigner))]
    public class ScrollingPanel : Panel, IPostBackDataHandler
    {
        /// <summary>
        /// Cached writer, so that the begin and end tags go through the same writer.
        /// </summary>
        HtmlTextWriter tagWriter;
        
        //scroll position - rendered as hidden fields
        string scrollX = "0";
        /// <summary>
        /// Both offsets start at "0", the value written to the hidden fields on a first request,
        /// before any position has been posted.
        /// </summary>
        string scrollY = "0";

        [Category("Appearance")]
        [DefaultValue(ScrollbarVisibilityStyles.Auto)]
        [Description("Gets or sets the behavior of the scrollbars in the control.")]
        public virtual ScrollbarVisibilityStyles ScrollbarVisibility
        {
            get
            {
                object vs = ViewState["ScrollbarVisibility"];
                if (vs != null)
                {
                    return (ScrollbarVisibilityStyles)vs;
                }
                else
                {
                    return ScrollbarVisibilityStyles.Auto;
                }
            }
            set
            {
                ViewState["ScrollbarVisibility"] = value;
            }
        }

        [Description("Gets or sets if the client script which resets the scroll position after postback will be emitted.")]
        [DefaultValue(true)]
        [Category("Behavior")]
        public virtual bool EnableClientScript
        {
            get
            {
                object vs = ViewState["EnableClientScript"];
                if (vs != null)
                {
                    return (bool)vs;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                ViewState["EnableClientScript"] = value;
            }
        }

        //IPostbackdataHandler interface methods
        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
        }

        /// <summary>
        /// Returns false so that no data-changed event is raised; the offsets are only kept for
        /// rerendering.
        /// </summary>
        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            scrollX = postCollection[scrollXName];
            scrollY = postCollection[scrollYName];
            return false;
        }

        /// <summary>
        /// Field names come from ClientID: a panel with client id "Main" uses "Main_ScrollX" and
        /// "Main_ScrollY", which keeps several panels on one page apart.
        /// </summary>
        private string scrollXName
        {
            get
            {
                return ClientID + "_ScrollX";
            }
        }

        private string scrollYName
        {
            get
            {
                return ClientID + "_ScrollY";
            }
        }

        protected virtual void RegisterScript()
        {
            if (Page == null)
            {
                return;
            }

            Page.RegisterHiddenField(scrollXName, scrollX);
            Page.RegisterHiddenField(scrollYName, scrollY);
            // Without this, the page would not call LoadPostData, because no posted key matches
            // the panel itself, and the position would fall back to "0" on each postback.
            Page.RegisterRequiresPostBack(this);

            if (Visible &&
                EnableClientScript &&
                ScrollbarVisibility != ScrollbarVisibilityStyles.None)
            {
                string key = "JalneMex.Web.UI.WebControls.EzDialogWindow.ScrollingPanel";
                // The script body and the startup call share one key, so with several panels on a
                // page each is emitted once, while every panel still adds its id to the array.
                if (!Page.IsClientScriptBlockRegistered(key))
                {
                    using (StreamReader sr = new StreamReader(
                        typeof(ScrollingPanel).Assembly.GetManifestResourceStream(
                        typeof(ScrollingPanel), "ScrollingPanelScript.js")))
                    {
                        string scriptBlock =
                            "<script language='javascript' type='text/javascript' >\r\n<!--\r\n" +
                            sr.ReadToEnd() +
                            "\r\n//-->\r\n</script>";
                        Page.RegisterClientScriptBlock(key, scriptBlock);
                    }
                }

                Page.RegisterArrayDeclaration("MetaBuilders_ScrollingPanels", "'" + ClientID + "'");
                Page.RegisterStartupScript(key,
                    "\r\n<script language='javascript' type='text/javascript'>\r\n<!--\r\nMetaBuilders_ScrollingPanel_Init();\r\n// -->\r\n</script>");
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            RegisterScript();
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            // When no ID was set, the id attribute is still written from ClientID, so the element
            // carries the same id that is put in the page array.
            if (ID == null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            }

            // None maps to visible overflow, so content is not clipped, and no script is
            // registered for it.
            switch (ScrollbarVisibility)
            {
                case ScrollbarVisibilityStyles.Auto:
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "auto");
                    break;
                case ScrollbarVisibilityStyles.Visible:
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "scroll");
                    break;
                case ScrollbarVisibilityStyles.None:
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "visible");
                    break;
            }

            base.AddAttributesToRender(writer);
        }
        
        public override void RenderBeginTag(HtmlTextWriter writer)
        {
            base.RenderBeginTag(getCorrectTagWriter(writer));
        }

        public override void RenderEndTag(HtmlTextWriter writer)
        {
            base.RenderEndTag(getCorrectTagWriter(writer));
        }

        /// <summary>
        /// On the first call, an Html32TextWriter is replaced by a plain HtmlTextWriter over the
        /// same inner writer, and that choice is reused for later tags.
        /// </summary>
        private HtmlTextWriter getCorrectTagWriter(HtmlTextWriter writer)
        {
            if (tagWriter != null) return tagWriter;
            if (writer is Html32TextWriter)
            {
                tagWriter = new HtmlTextWriter(writer.InnerWriter);
            }
            else
            {
                tagWriter = writer;
            }
            return tagWriter;
        }
    }
}
