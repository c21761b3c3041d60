/*
 * Shows a text box with an arrow image, and clicking the image opens a popup that fills other form
 * fields. CreateChildControls adds the TextBox first and the Image second, and later code reaches
 * the TextBox as Controls[0]. OnPreRender registers an embedded script block once per page. Render
 * then writes a per-instance JavaScript function that collects the target fields named in Items
 * and passes them to fPopUpDlg, which it expects the page to define. The image's onclick calls
 * that function, optionally passing the current value of a filter field. ControlValue and the
 * Column* properties are plain ViewState slots for the IEzControl contract.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing.Design;
using System.ComponentModel;
using System.IO;					//用于读取选择控件脚本资源文件
using System.ComponentModel.Design;
using System.Text;

namespace JalneMex.Web.UI.WebControls.EzDropDownList
{
	/// <summary>
	/// 从表控件功能：1.对句单条件弹出选择2.前或后台代码对标赋值
	/// </summary>
	[DefaultProperty("Text"),
		ParseChildren(true,"Items"),PersistChildren(false),
		ToolboxData("<{0}:SelectControl runat=server></{0}:SelectControl>"),
		Designer(typeof(SelectDropDownListDesigner))
	]
	public class SelectControl: WebControl, IEzControl,IMyControl,INamingContainer
	{
		//====================================
		//============属性自定义部分
		//Getting, Setting the values of the properties
		//====================================
		/// <summary>
		/// 接收数据控件名称
		/// </summary>
		[Bindable(true),Browsable(true),
		MergableProperty(false),
		DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content),
		Editor(typeof(CollectionEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Description("接收数据控件名称"),
		PersistenceMode(PersistenceMode.InnerDefaultProperty)]
		public ListItemCollection Items
		{
			// Each ListItem pairs a form field name (Text) with a parameter name (Value). Render
			// turns the pair at index i into myctl[i] and parmName[i].
			get{return items;}
		}
		/// <summary>
		/// SelectControl连接的URL
		/// </summary>
		[Category("Appearance"),Description("链接地址"),
		DefaultValue(""),Bindable(true),Browsable(true)]
		public string Url
		{
			get{return url;}
			set{url = value;}
		}
		/// <summary>
		/// 窗口的高度
		/// </summary>
		[Category("Appearance"),Description("打开窗口高度"),Bindable(true),Browsable(true),
		DefaultValue("")]
		public int ControlHeight
		{
			get{return controlHeight;}
			set{controlHeight = value;}
		}		
		/// <summary>
		/// 窗口的宽度
		/// </summary>
		[Category("Appearance"),Description("打开窗口宽度"),Bindable(true),Browsable(true),
		DefaultValue("")]
		public int ControlWidth
		{
			get{return controlWidth;}
			set{controlWidth = value;}
		}
		/// <summary>
		/// 标题
		/// </summary>
		[Category("Appearance"),Description("主体提示显示"),Bindable(true),Browsable(true),
		DefaultValue("")]
		public string ShowTitle
		{
			get{return showTitle;}
			set{showTitle = value;}
		}
		/// <summary>
		/// 显示过滤的条件
		/// </summary>
		[Category("Appearance"),Description("过滤控件名称"),Bindable(true),Browsable(true),
		DefaultValue("")]
		public string FilterName
		{
			get{return fileterName;}
			// When empty, the onclick passes '' to the generated function. Otherwise it passes
			// document.forms[0].<FilterName>.value, so the name must match a field on the first
			// form.
			set{fileterName = value;}
		}
		/// <summary>
		/// 可读的标识
		/// </summary>
		[Category("Appearance"),Description("控件只读标志"),Bindable(true),Browsable(true),
		DefaultValue("")]
		public bool ReadOnly
		{
			get{return readOnly;}
			set{readOnly = value;}
		}
		/// <summary>
		/// 输入框的宽度
		/// </summary>
		[Category("Appearance"),Description("控件输入框宽度"),Bindable(true),Browsable(true),
		DefaultValue("")]
		public int TextWidth
		{
			get{return textWidth;}
			set{textWidth = value;}
		}
		/// <summary>
		/// 下拉箭头的图片
		/// </summary>
		[Category("Appearance"),Bindable(true),Browsable(true),Description("下拉箭头图片"),
		DefaultValue("")]
		public string ImageUrl
		{
			get{return imageUrl;}
			set{imageUrl = value;}
		}
		
		private string url = "";
		/// <summary>
		/// Together with controlHeight, this is passed as a width and height argument to fPopUpDlg
		/// in Render, and both start at 100.
		/// </summary>
		private int controlWidth = 100;
		private int controlHeight = 100;
		private string showTitle = "";
		private string fileterName = "";
		private bool readOnly = false;
		private int textWidth = 100;
		private string imageUrl = "";
		private ListItemCollection items = new ListItemCollection();

		//========公有方法开始
		/// <summary>
		/// 构造函数
		/// </summary>
		public SelectControl()
		{
		}
		/// <summary>
		/// 控件初始化
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit (e);
		}
		/// <summary>
		/// 创建子控件
		/// </summary>
		protected override void CreateChildControls()
		{
			base.CreateChildControls ();
			//建立一个Text控件显示弹出窗口中的值
            TextBox txt = new TextBox();
            System.Web.UI.WebControls.Image img = new System.Web.UI.WebControls.Image();
			// Unit.Point gives points, not pixels: the default 100 yields a width of 100pt.
			txt.Width = Unit.Point(textWidth);
			// The TextBox is added before the image, so it is always Controls[0]. ControlText,
			// ClearValue, SetReadOnly, AddAttributesToRender and Render all depend on that
			// position.
			txt.ID = "Text";
			this.Controls.Add(txt);
			
			//设置箭头图片
			if( imageUrl == ""){
				// An empty ImageUrl falls back to an arrow image served by the resource handler
				// path; any other value is used as given.
				img.ImageUrl = "EzWebResource.axd?FactoryType=Image&ImageName=SelectUpDown";
			}else{
				img.ImageUrl = imageUrl;
			}
			img.AlternateText = this.showTitle;

			//对控件动态附属脚本属性
			img.Attributes.Add("onclick","javascript:return " + this.ClientID.Trim() + "Fun(" + (fileterName.Trim() == "" ? "''" : "document.forms[0]." + fileterName.Trim() + ".value") + ");");

			this.Controls.Add(img);
			img.Style.Add("cursor","Hand");;
		}
		/// <summary>
		/// 在控件呈现前触发添加控件属性
		/// </summary>
		protected override void  AddAttributesToRender(HtmlTextWriter writer)
		{	
			base.AddAttributesToRender(writer);			
			// Read-only applies if either the ReadOnly property or the ViewState flag behind
			// ControlReadOnly is true. The attribute is placed on the child TextBox, which renders
			// after this outer tag's attributes are written.
			if(readOnly || (this.ViewState["ControlReadOnly"] != null && (bool)this.ViewState["ControlReadOnly"] == true))
			{
				// No EnsureChildControls here: the page framework has already created the children
				// before the PreRender stage, which precedes rendering.
				TextBox txt = (TextBox)this.Controls[0];
				txt.Attributes["ReadOnly"] = "ReadOnly";
			}
		}
		/// <summary>
		/// 控件参数传递定义
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			//生成脚本函数
			string sriptText   = "";
			int i =0;
			//初始化单控件的对象
			TextBox txt = (TextBox)this.Controls[0];
			sriptText = "<script language='javascript'>";
			// The function name is the ClientID plus "Fun", which is what the image's onclick
			// calls. Its single argument carries the filter value into fPopUpDlg's last parameter.
			sriptText += "function " + this.ClientID.Trim() + "Fun(wang){";
			//定义对象控件集
			sriptText += "var myctl = new Array(" + Items.Count.ToString() + ");";
			sriptText += "var parmName = new Array(" +  Items.Count.ToString() + ");";
			//声明控件集
			for( i = 0; i < Items.Count;i++)
			{
				// Example: Items[0] with Text "Name" and Value "n" emits myctl[0] =
				// document.forms[0].Name; parmName[0] = 'n';. Each Text must therefore name a
				// field on the first form.
				sriptText +="myctl[" + i.ToString() + "] = document.forms[0]." + Items[i].Text.Trim() + ";";
				sriptText +="parmName[" + i.ToString() + "] = '" + Items[i].Value.Trim() + "';";
			}
			// Passes the TextBox element, the URL, both arrays, the title, width and height, and
			// the filter value. fPopUpDlg itself is not defined in this string.
			sriptText += "fPopUpDlg(document.forms[0]." + txt.ClientID.Trim()	+", '" + url.Trim() +"',myctl, parmName, '" + showTitle.Trim() + "', " + controlWidth.ToString()	+", " +  controlHeight.ToString() +",wang);";
			sriptText +="}";
			sriptText +="</script>";
			//写脚本
			writer.Write(sriptText);
			//属性呈现
			base.Render(writer);
		
		 
		}
		/// <summary>
		/// 注册弹出窗口脚本
		/// </summary>
		protected override void  OnPreRender(EventArgs e)
		{
			base.OnPreRender (e);
			// The key "OpenListWindow" is shared by all instances, so the embedded script is added
			// to the page only once, however many SelectControls exist.
			if (!Page.IsClientScriptBlockRegistered("OpenListWindow")) 
			{
				// The resource is read as GB2312 text. It is located by the namespace of
				// SelectControl plus the file name, and the stream is disposed once it has been
				// read.
				using (StreamReader TmpJScript = new StreamReader(typeof(SelectControl).Assembly.GetManifestResourceStream(typeof(SelectControl),"iOffice_Popup.js"), Encoding.GetEncoding("gb2312")))
				{

					string JScript = "<script language='javascript'>\r\n<!--\r\n" + TmpJScript.ReadToEnd() + "\r\n-->\r\n</script>";
					Page.RegisterClientScriptBlock("OpenListWindow", JScript);
				}
			}

		}
		//========公有方法结束
		#region IEzControl 成员

		/// <summary>
		/// 控件输入值定义
		/// </summary>
		public string ControlText
		{
			//用于控件内部的取值
			get
			{
				// EnsureChildControls lets the value be read or set before rendering. The getter
				// returns the text trimmed, and the setter stores it as given.
				EnsureChildControls();
				TextBox txt = (TextBox)this.Controls[0];
				return txt.Text.Trim();
			}
			set
			{
				EnsureChildControls();
				TextBox txt = (TextBox)this.Controls[0];
				txt.Text  = value;
			}
		}


		//控件属性
		public string ControlValue
		{
			get
			{
				// ControlValue, ColumnName, ColumnType, ColumnValue and ColumnIsShow are ViewState
				// slots. When unset they return "", DataType.None, null and false, and nothing
				// else in this class reads them.
				if( this.ViewState["ControlValue"] !=null )
					return this.ViewState["ControlValue"].ToString();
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
				if( this.ViewState["ColumnName"] != null )
					return this.ViewState["ColumnName"].ToString();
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
				if( this.ViewState ["ColumnType"] != null)
					return (DataType)this.ViewState ["ColumnType"];
				else
					return DataType.None  ;
			}
			set
			{
				this.ViewState ["ColumnType"] = value;
			}
		}
		
		public object ColumnValue
		{
			get
			{
				if( this.ViewState ["ColumnValue"] != null)
					return this.ViewState ["ColumnValue"];
				else
					return null;
			}
			set
			{
				this.ViewState ["ColumnValue"] = value;
			}
		}
		
		public bool ColumnIsShow
		{
			get
			{
				if( this.ViewState ["ColumnIsShow"] != null)
					return (bool)this.ViewState ["ColumnIsShow"];
				else
					return false;
			}
			set
			{
				this.ViewState ["ColumnIsShow"] = value;
			}
		}
		/// <summary>
		/// 清除控件的值
		/// </summary>
		public void ClearValue()
		{
			//清除控件集的值
			EnsureChildControls();
			//给子控件赋值
			TextBox txt = (TextBox)this.Controls[0];
			//除空控件的值
			txt.Text = "";
		}
		/// <summary>
		/// 设置控件的只读属性
		/// </summary>
		/// <param name="flag">是否只读</param>
		public void SetReadOnly( bool flag)
		{
			//设置控件集的只读属性
			EnsureChildControls();
			//设置子控件都是只读属性
			TextBox txt = (TextBox)this.Controls[0];
			// This sets TextBox.ReadOnly directly. It is independent of the ReadOnly property and
			// the ControlReadOnly flag that AddAttributesToRender checks.
			txt.ReadOnly = flag;
		}
		/// <summary>
		/// 是否为只读属性
		/// </summary>
		public bool ControlReadOnly
		{
			get
			{
				// Only stored here; its effect comes from AddAttributesToRender, which adds the
				// ReadOnly attribute when this is true.
				if( this.ViewState ["ControlReadOnly"] != null)
					return (bool)this.ViewState ["ControlReadOnly"];
				else
					return false;
			}
			set
			{
				this.ViewState ["ControlReadOnly"] = value;
			}
		}
		
		#endregion

	}
}
