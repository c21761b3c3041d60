/*
 * A composite date-time picker: a TextBox at child index 0 shows the date, and an image next to it
 * opens a popup selector through script loaded from an embedded resource. Every accessor that
 * touches the text casts Controls[0], so the children's order must stay fixed, and
 * EnsureChildControls runs first. The popup script is registered once per page during PreRender.
 * The database-mapping properties live in ViewState and fall back to "", false, null or the enum
 * default when unset. There are two read-only switches: ControlReadOnly adds an HTML attribute at
 * render time, while ReadOnly sets TextBox.ReadOnly directly.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

using JalneMex.XML;

namespace JalneMex.Web.UI.WebControls.EzDateTimeControl
{
	/// <summary>
	/// 日期时间选择控件
	/// </summary>
	[ToolboxData("<{0}:DateTimeSelectControl runat=server></{0}:DateTimeSelectControl>")]
	[Designer(typeof(DateTimeSelectControlDesigner))]
	public class DateTimeSelectControl:WebControl,IPostBackDataHandler,IEzControl, IMyControl, INamingContainer
	{
		#region 绘制方法,在web页上显示的html代码
		/// <summary>
		/// 绘制输出的html代码
		/// </summary>
		/// <param name="output">绘制流</param>
		protected override void Render(HtmlTextWriter output)
		{
			// VerifyRenderingInServerForm throws when the control is not inside a runat=server
			// form.
			if (this.Page == null) return;
			this.Page.VerifyRenderingInServerForm(this);
			base.Render(output);
		}
		#endregion
		#region 加载方法

		/// <summary>
		/// 加载控件时的初始化方法
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (this.Page!= null )
			{
				// This registration makes the framework call LoadPostData on every postback, even
				// when no posted field carries this control's UniqueID.
				this.Page.RegisterRequiresPostBack(this);
			}
		}

		/// <summary>
		/// 绘制之前的初始化方法,绘制脚本
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPreRender (EventArgs e)
		{
			// The keyed check lets several pickers on one page share a single script block.
			if(!this.Page.IsClientScriptBlockRegistered("EzDateTimeSelectControl"))
			{
				// The common.js resource is looked up in the namespace of DateTimeSelectControl
				// and decoded as GB2312.
				using(StreamReader streamReader=new StreamReader(typeof(DateTimeSelectControl).Assembly.GetManifestResourceStream(typeof(DateTimeSelectControl),"common.js"),System.Text.Encoding.GetEncoding("gb2312")))
				{
					string scriptBlock="<script language='javascript'>\r\n<!--\r\n"+streamReader.ReadToEnd()+"\r\n-->\r\n</script>";
					this.Page.RegisterClientScriptBlock("EzDateTimeSelectControl",scriptBlock);
				}
			}
			base.OnPreRender(e);
		}

		/// <summary>
		/// 控件初始化方法
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
		}
		#endregion

		#region 建立控件组的方法

		/// <summary>
		/// 在初始化时,调用的方法.
		/// 建立控件组方法
		/// 建立了一个TextBox用来显示选择的日期
		/// 和一个图片用来显示日期选择控件
		/// </summary>
		protected override void CreateChildControls()
		{
			TextBox tbx=new TextBox();
			//用tbx文本框控件,显示选择的时间信息
			tbx.Columns=12;
			// Together with INamingContainer, the ID "Text" gives the TextBox a ClientID prefixed
			// by this control's ID, so several pickers on one page do not clash.
			tbx.ID="Text";
			this.Controls.Add(tbx);
			
			//建立显示时间选择控件的图片,显示的图片来自EzWebResource的处理程序
			Image img=new Image();
			img.Style.Add("cursor","hand");
			img.ImageUrl="EzWebResource.axd?FactoryType=Image&ImageName=datetime";
			this.Controls.Add(img);
			// The ClientID is read after Controls.Add so that it includes the naming-container
			// prefix. The handler passes the TextBox of the first form to fPopDateTimeUpDlg, and
			// returning false suppresses the click's default action.
			img.Attributes.Add("onclick","fPopDateTimeUpDlg('EzWebResource.axd?FactoryType=DateTime', document.forms[0]."
				+this.Controls[0].ClientID.Trim()+", 'winpop', 234, 150,234,261);return false");
		}
		
		/// <summary>
		/// 渲染,制造控件
		/// </summary>
		/// <param name="writer"></param>
		protected override void AddAttributesToRender(HtmlTextWriter writer) 
		{
			base.AddAttributesToRender(writer);
			TextBox tbx=(TextBox)this.Controls[0];
			//如果是 不可修改的 要将文本改为只读
			if(this.ViewState["ControlReadOnly"]!=null && (bool)(this.ViewState["ControlReadOnly"])==true)
			{
				// This applies only the ControlReadOnly flag; the TextBox.ReadOnly property itself
				// is left unchanged.
				tbx.Attributes["ReadOnly"]="ReadOnly";
			}
		}

		#endregion

		#region 实现IPostBackDataHandler接口

		/// <summary>
		/// 回发数据改变时调用的方法
		/// </summary>
		public void RaisePostDataChangedEvent()
		{
		}

		/// <summary>
		/// 绘制前的方法,加载数据
		/// </summary>
		/// <param name="postDataKey">data值</param>
		/// <param name="postCollection">集合</param>
		/// <returns>true</returns>
		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			// Returning true makes the framework call RaisePostDataChangedEvent, which has an
			// empty body. The TextBox child loads its own posted text.
			return true;
		}
	
		#endregion

		#region 设置DateTimeSelectControl基本属性,实现接口(IEzControl)

		/// <summary>
		/// 一般Web控件在web页上显示的字符串
		/// </summary>
		public string ControlText
		{
			get{EnsureChildControls();TextBox tbx=(TextBox)this.Controls[0];return tbx.Text;}
			// The setter shows the value after JudgeFunction.FormatDate, and the getter returns
			// the displayed text unchanged.
			set{EnsureChildControls();JalneMex.Service.JudgeFunction jpbFunction=new JalneMex.Service.JudgeFunction();TextBox tbx=(TextBox)this.Controls[0];tbx.Text=jpbFunction.FormatDate(value);}
		}
	
		/// <summary>
		/// 一般Web控件做数据处理时的字符串
		/// </summary>
		public string ControlValue
		{
			get
			{
				if(this.ViewState["ControlValue"]!=null)
					return this.ViewState["ControlValue"].ToString();
				else
					return "";
			}
			// This is stored apart from the TextBox, so setting ControlText does not change it.
			set{this.ViewState["ControlValue"] = value;}
		}
	
		/// <summary>
		/// 对应数据库字段名
		/// </summary>
		public string ColumnName
		{
			get
			{
				if(this.ViewState["ColumnName"]!=null)
					return this.ViewState["ColumnName"].ToString();
				else
					return "";
			}
			set{this.ViewState["ColumnName"] = value;}
		}
	
		/// <summary>
		/// 对应数据库字段类型
		/// </summary>
		public DataType ColumnType
		{
			get
			{
				// When unset, default(DataType), the enum's zero value, is returned.
				if(this.ViewState["ColumnType"]!=null)
					return (DataType)this.ViewState["ColumnType"];
				else
					return default(DataType);
			}
			set{this.ViewState["ColumnType"] = value;}
		}
	
		/// <summary>
		/// 对应数据的值
		/// </summary>
		public object ColumnValue
		{
			get 
			{
				if(this.ViewState["ColumnValue"]!=null)
					return this.ViewState["ColumnValue"];
				else
					return null;
			}
			set{this.ViewState["ColumnValue"]=value;}
		}
	
		/// <summary>
		/// 显示类型:true为可见.false为隐藏
		/// </summary>
		public bool ColumnIsShow
		{
			get
			{
				if(this.ViewState["ColumnIsShow"]!=null)
					return (bool)this.ViewState["ColumnIsShow"];
				else
					return false;
			}
			set{this.ViewState["ColumnIsShow"] = value;}
		}

		/// <summary>
		/// 清空TextBox中的值
		/// </summary>
		public void ClearValue()
		{
			EnsureChildControls();
			TextBox tbx = (TextBox)this.Controls[0];
			tbx.Text = "";
		}
	
		/// <summary>
		/// 内容是否可以修改,继承自接口
		/// </summary>
		public bool ControlReadOnly
		{
			get
			{
				if(this.ViewState["ControlReadOnly"]!=null)
					return (bool)this.ViewState["ControlReadOnly"];
				else
					return false;
			}
			set
			{
				this.ViewState["ControlReadOnly"] = value;
			}
		}
		/// <summary>
		/// 是否只读
		/// </summary>
		public bool ReadOnly
		{
			get{EnsureChildControls();TextBox tbx=(TextBox)this.Controls[0];return tbx.ReadOnly;}
			set{EnsureChildControls();TextBox tbx=(TextBox)this.Controls[0];tbx.ReadOnly=value;}
		}
	
		#endregion
	}
}
