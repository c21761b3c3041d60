/*
 * Design-time renderer for PositionNavigate. Initialize stores the control being designed, and
 * GetDesignTimeHtml builds the same breadcrumb from PositionNavigate.xml, but takes the link
 * prefix from application state rather than the database. It returns an empty string when no
 * control is stored, when PositionName is empty, or when no Item matches.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using System.Configuration;

using JalneMex.Web;
using JalneMex.Data;
using JalneMex.XML;


namespace SystemControls.Controls
{
	/// <summary>
	/// PositionNavigateDesigner 的摘要说明。
	/// </summary>
	public class PositionNavigateDesigner:System.Web.UI.Design.ControlDesigner
	{
		private PositionNavigate control = null;
		public override string GetDesignTimeHtml()
		{
			if (this.control!=null&&this.control.PositionName!="")
			{
				int i =0;
				StringBuilder str=new StringBuilder();
				string xmlPath=System.Configuration.ConfigurationSettings.AppSettings["DocumentPath"].Trim()+"PositionNavigate.xml";
				MyReadXml xml =new MyReadXml();
				XmlNode node =null;
				string url=string.Empty;
				ArrayList parentName =new ArrayList();
				ArrayList parentUrl =new ArrayList();

				xml.DocumentPath=xmlPath;
				xml.GetInstanceXmlDc();
				// Reads the Url entry from the current HTTP context's application state; this
				// throws when there is no current context or the entry is missing.
				url=System.Web.HttpContext.Current.Application["Url"].ToString();
				node=xml.GetXmlNode("Item","Name",this.control.PositionName.Trim());
				if (node!=null)
				{
					GetParents(node,parentName,parentUrl);
					str.Append("当前位置："); 
					for(i=parentName.Count-1;i>=0;i--)
					{
						str.Append("<a href='"+url+parentUrl[i].ToString()+"' target='_top' class='a04'>"+parentName[i].ToString()+"</a> &gt;&gt; ");
					}
					str.Append(node.Attributes["Name"].Value.Trim());
				}
				return str.ToString();
			}
			else
				return "";
		}

		/// <summary>
		/// Same walk as in PositionNavigate: it gathers ancestors from the nearest outward and
		/// stops at the first non-Item parent.
		/// </summary>
		private void GetParents(XmlNode node,System.Collections.ArrayList parentName,System.Collections.ArrayList parentUrl)
		{
			if (node.ParentNode!=null && node.ParentNode.LocalName.Trim()=="Item")
			{
				parentName.Add(node.ParentNode.Attributes["Name"].Value.Trim());
				parentUrl.Add(node.ParentNode.Attributes["Url"].Value.Trim());
				GetParents(node.ParentNode,parentName,parentUrl);
			}
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize (component);
			// The cast throws if the designer is attached to any component other than a
			// PositionNavigate.
			this.control=(PositionNavigate)component;
		}
	}
}
