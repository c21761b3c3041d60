/*
 * Provides a number input rendered as a custom EzWebControl:NumberTextBox element, checked on the
 * client by a behaviour imported from the resource handler. The text lives in ViewState and is
 * refreshed from the form on each postback. This works because OnInit registers the control for
 * post data and the rendered name is its UniqueID, the key LoadPostData reads. Through the
 * IEzControl members, WebDataService and FindService treat it as a data column.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Collections.Specialized;
using System.Text;
using System.ComponentModel;
using JalneMex.Common;
namespace JalneMex.Web.UI.WebControls.EzTextBox
{
	[
	DefaultProperty("Text"), 
	ToolboxData("<{0}:NumberTextBox runat=server></{0}:NumberTextBox>"), 
	Designer(typeof(NumberTextBoxDesigner))
	]
	public class NumberTextBox : System.Web.UI.WebControls.WebControl,INamingContainer,IEzControl,IMyControl,IPostBackDataHandler
	{
		#region register Event
		[
		Category("Appearance"),
		Description("Client Change Event"), Bindable(true), DesignOnly(true), Browsable(true),
		DefaultValue("")
		]
		public string OnClientChange
		{
			get
			{ return  onClientChange;}
			set
			{ onClientChange = value;}
		}

		[
		Category("Appearance"),
		Description("Client Blur Event"), Bindable(true), DesignOnly(true), Browsable(true),
		DefaultValue("")
		]
		public string OnClientBlur
		{
			get
			{ return  onClientBlur;}
			set
			{ onClientBlur = value;}
		}

		#endregion
		[Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
		public string Text 
		{
			get 
			{
				string s = (string) ViewState["Text"];
				// Returns an empty string rather than null when no text was ever set.
				return((s == null) ? String.Empty: s);
			}


			set 
			{
				ViewState["Text"] = value;
			}
		}
		private string htcPath = string.Empty;
		private EditType checkType = EditType.Int;
		private string onClientChange = string.Empty;
		private string onClientBlur = string.Empty;

		public NumberTextBox():base ("EzWebControl:NumberTextBox")
		{
		}
		#region 实现回发数据接口
		public bool LoadPostData(string postDataKey,NameValueCollection postCollection) 
		{
			// Text is overwritten only when the form posted a value under this control's key.
			// Returning false means the page never calls RaisePostDataChangedEvent, so no server
			// change event follows.
			if(postCollection!=null && postCollection[postDataKey]!=null)
			{
				this.Text = postCollection[postDataKey].ToString();
			}
			return false;
		}

		public void RaisePostDataChangedEvent()
		{}
		#endregion
		#region IEzControl 成员
		public string ControlText
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text=value;
			}
		}

		public string ControlValue
		{
			get
			{
				if (ViewState["ControlValue"]!=null)
					return ViewState["ControlValue"].ToString();
				else
					return "";
			}
			set
			{
				this.ViewState["ControlValue"] = value;
			}
		}

		public string ColumnName
		{
			get
			{
				if (ViewState["ColumnName"]!=null)
					return ViewState["ColumnName"].ToString();
				else
					return "";
			}
			set
			{
				this.ViewState["ColumnName"] = value;
			}
		}

		public DataType ColumnType
		{
			get
			{
				// Defaults to AlphabetType, which FindService filters as quoted text.
				if (ViewState["ColumnType"]!=null)
					return (DataType)ViewState["ColumnType"];
				else
					return DataType.AlphabetType;
			}
			set
			{
				this.ViewState["ColumnType"] = value;
			}
		}

		public object ColumnValue
		{
			get
			{
				if (ViewState["ColumnValue"]!=null)
					return ViewState["ColumnValue"];
				else
					return null;
			}
			set
			{
				this.ViewState["ColumnValue"] = value;
			}
		}

		public bool ColumnIsShow
		{
			get
			{
				// False by default, which is the value that lets WebDataService turn this control
				// into a data column.
				if (ViewState["ColumnIsShow"]!=null)
					return (bool)ViewState["ColumnIsShow"];
				else
					return false;
			}
			set
			{
				this.ViewState["ColumnIsShow"] = value;
			}
		}
		protected override void OnInit(System.EventArgs e) 
		{
			base.OnInit(e);
			if (this.Page != null)
			{
				//让页面加载该控件时，在页面提交后，调用控件的LoadPostData,传入的Key为 UniqueID (命名空间前缀+ ID(name 属性))		
				this.Page.RegisterRequiresPostBack(this);
			}
		}
		#endregion

		#region IMyControl 成员

		public void ClearValue()
		{
			this.Text="";
		}

		public bool ControlReadOnly
		{
			get
			{
				if (ViewState["ControlReadOnly"]!=null)
					return (bool)ViewState["ControlReadOnly"];
				else
					return false;
			}
			set
			{
				this.ViewState["ControlReadOnly"] = value;
			}
		}
		#endregion
		#region 客户端相关
		protected override void Render(HtmlTextWriter writer)
		{
			System.Text.StringBuilder sbHtml=new StringBuilder();
			// These lines bind the EzWebControl prefix, used as this control's tag name by the
			// constructor, to the behaviour served by EzWebResource.axd. They are written only
			// when the control sits on a page.
			sbHtml.Append("<?XML:NAMESPACE PREFIX=\"EzWebControl\" />"+ Environment.NewLine);
			sbHtml.Append("<?IMPORT NAMESPACE=\"EzWebControl\" IMPLEMENTATION=\"EzWebResource.axd?FactoryType=CheckNumber\" />"+ Environment.NewLine);

			if (Page != null)
			{
				writer.Write(sbHtml.ToString());
			}
			base.Render(writer);			

		}
		protected override void AddAttributesToRender(HtmlTextWriter writer) 
		{
			base.AddAttributesToRender(writer);
			// The name must be the UniqueID, because LoadPostData looks the posted value up under
			// that key.
			writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
			// EditType carries the CheckType enum name for the client-side check. ReadOnly is
			// written as the text True or False.
			writer.AddAttribute("EditType",checkType.ToString());
			writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly,ControlReadOnly.ToString());
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
			writer.AddAttribute("OnClientChange", OnClientChange);
			writer.AddAttribute("OnClientBlur", OnClientBlur);

		}
		/// <summary>
		/// HtcPath and CheckType are plain fields rather than ViewState entries, so their values
		/// last only for the current request and must come from markup or code each time.
		/// </summary>
		[Browsable(true), Description("脚本路径"),DesignOnly(true)]
		public string HtcPath
		{
			get
			{	return htcPath;}
			set
			{	htcPath = value;}
		}
		[Browsable(true), Description("检验类型"),DesignOnly(true)]
		public  EditType CheckType
		{
			get
			{	return checkType;}
			set
			{	checkType=value;}
		}
		#endregion

	}

}
