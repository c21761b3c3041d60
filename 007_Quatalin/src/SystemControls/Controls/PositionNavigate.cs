/*
 * Renders a breadcrumb trail. It finds the Item element whose Name equals PositionName in
 * PositionNavigate.xml under the DocumentPath folder, collects the enclosing Item elements, and
 * writes links from the outermost ancestor down to the item's own name. Each link target joins the
 * first Url value in HR_baseInfor with the ancestor's Url attribute. When no item matches, it
 * writes nothing after the base output.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;

using JalneMex.Web;
using JalneMex.Data;
using JalneMex.XML;

namespace SystemControls.Controls
{
	/// <summary>
	/// PositionNavigate 的摘要说明。
	/// </summary>

	[DefaultProperty("PositionName")]

	[Designer(typeof(PositionNavigateDesigner))]

	public class PositionNavigate : System.Web.UI.WebControls.WebControl 
	{
		/// <summary>
		/// 递归调用，查询所有父级节点
		/// </summary>
		/// <param name="node"></param>
		/// <param name="parentName"></param>
		/// <param name="parentUrl"></param>
		private void GetParents(XmlNode node,ArrayList parentName,ArrayList parentUrl)
		{
			// Recursion stops at the first ancestor that is not an Item element, so the lists run
			// from nearest parent outward; a parent Item without a Name or Url attribute throws.
			if(node.ParentNode!=null && node.ParentNode.LocalName.Trim()=="Item")
			{
				parentName.Add(node.ParentNode.Attributes["Name"].Value.Trim());
				parentUrl.Add(node.ParentNode.Attributes["Url"].Value.Trim());
				GetParents(node.ParentNode,parentName,parentUrl);
			}
		}
		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{
			base.Render (writer);
			string sql="select url from HR_baseInfor";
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
			// Takes the Url column of the first row; an empty table throws here, before any item
			// is looked up.
			url=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql,"HR_BaseInfor")[0]["Url"].ToString();
			node=xml.GetXmlNode("Item","Name",this.PositionName.Trim());
			if (node!=null)
			{
				GetParents(node,parentName,parentUrl);
				str.Append("当前位置："); 
				// Walking backwards puts the outermost ancestor first; for Root > Section > Page
				// the output is two links followed by plain Page.
				for(i=parentName.Count-1;i>=0;i--)
				{
					str.Append("<a href='"+url+parentUrl[i].ToString()+"' target='_top' class='a04'>"+parentName[i].ToString()+"</a> &gt;&gt; ");
				}
				str.Append(node.Attributes["Name"].Value.Trim());
			}
			writer.Write(str.ToString());

		}

		public string PositionName
		{
			set{ViewState["PositionName"]=value;}
			get{return ViewState["PositionName"]==null?"":ViewState["PositionName"].ToString();}
		}

	}
}
