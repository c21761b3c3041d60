/*
 * Renders a multi-file upload area: an optional add button, a zero-width TextBox holding the
 * current number of file inputs, and a table with that many <input type=file name=File> rows.
 * OnPreRender registers AddUploadFile and DeleteUploadFile scripts that add or remove rows in the
 * browser and keep the counter in step, and OnPreRender also switches the enclosing form to
 * multipart. On postback LoadPostData reads the counter back into count, so the next render
 * rebuilds the same number of rows. The file inputs are raw HTML, so the SaveFile* methods read
 * every posted file from Request.Files and save it under FilePath using names from AttachManage.
 * Simple properties persist through a private StateBag saved alongside the base state and the type
 * collection.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace JalneMex.Web.UI.WebControls.EzUploadFile
{
	/// <summary>   
	/// 多文件上传控件
	/// </summary>
	[DefaultProperty("Text")]
	[ParseChildren(true,"Items")]
	[PersistChildren(false)]
	[ToolboxData("<{0}:MuliteUploadFile runat=server></{0}:MuliteUploadFile>")]	
	[Designer(typeof(MuliteUploadFileDesigner))]	
	public class MuliteUploadFile: WebControl, IPostBackDataHandler
	{

		/// <summary>  
		/// Text 控件基本属性。
		/// </summary> 	
		private string text;

		/// <summary>   
		/// ctl.Text    对可视控件Text赋值               
		/// </summary>
		[ Bindable(true),  Category("Appearance"),DefaultValue("")]
		public string Text
		{
			get	{return text;}
			set	{text = value;}
		}

		/// <summary>
		/// 选择类型
		/// </summary>
		private ImageTypeCollection items = new ImageTypeCollection();

		/// <summary>
		/// 是否保存属性到Viewstate
		/// </summary>
		private StateBag _viewState = new StateBag();

		
		/// <summary>
		/// 上传文件对象数
		/// </summary>
		private int count = 1;

		/// <summary>
		/// 按钮文字
		/// </summary>
		private string buttonText = "添加上传文件";

		/// <summary>
		/// 上传文件路径
		/// </summary>
		private string filePath = string.Empty;

		/// <summary>
		/// 呈示上传文件所创建的表格布局
		/// </summary>
		private Table table = new Table();

		/// <summary>
		/// 增加按钮样式
		/// </summary>
		private string buttonCss = string.Empty;

		/// <summary>
		/// 上传控件显示字符串
		/// </summary>
		private string uploadText = string.Empty;

		/// <summary>
		/// 上传控件文件长度
		/// </summary>
		private int fileSize = 50;

		/// <summary>
		/// 删除按钮样式
		/// </summary>
		private string deleteCss = "";

		/// <summary>
		/// 文件浏览控件样式
		/// </summary>
		private string inputCss = string.Empty;
		
		/// <summary>
		/// 允许最大上传文件数量
		/// </summary>
		private int maxFileNum = 1;

		/// <summary>
		/// 显示增加按钮
		/// </summary>
		private bool addFlag = true;

		/// <summary>
		/// 显示删除按钮
		/// </summary>
		private bool deleteFlag = true;

		/// <summary>
		/// 上传文件保存方式选择对象
		/// </summary>
		private AttachManage attachManage = new AttachManage();


		/// <summary>   
		/// 获取类型集合              
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerDefaultProperty),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 Editor(typeof(System.ComponentModel.Design.CollectionEditor),typeof(System.Drawing.Design.UITypeEditor)),
		 MergableProperty(false)]
		public ImageTypeCollection Items	{get {	return items;}}

		#region TemplateRender
		/// <summary>
		/// 上传文件数量
		/// </summary>
		[Bindable(true),Browsable(true),Description("上传文件数量")]
		public int Count
		{
			get	{return count;}
			set	{count = value;}
		}

		/// <summary>
		/// 按钮文字
		/// </summary>
		[Bindable(true),Browsable(true),Description("上传按钮文字")]
		public string ButtonText
		{
			get	{return buttonText;}
			set	{buttonText = value;}
		}

		/// <summary>
		/// 上传文件路径
		/// </summary>
		[Bindable(true),Browsable(true),Description("上传文件保存路径")]
		public string FilePath
		{
			get	{return filePath;}
			set	{filePath = value;}
		}

		/// <summary>
		/// 增加按钮样式
		/// </summary>
		[Bindable(true),Browsable(true),Description("按钮样式")]
		public string ButtonCss
		{
			get{return buttonCss;}
			set{buttonCss = value;}
		}
		
		/// <summary>
		/// 文件选择框样式
		/// </summary>
		[Bindable(true),Browsable(true),Description("文件浏览控件样式")]
		public string InputCss
		{
			get{return inputCss;}
			set{inputCss = value;}
		}

		/// <summary>
		/// 上传控件字符串
		/// </summary>
		[Bindable(true),Browsable(true),Description("选择文件按钮文字")]
		public string UploadText
		{
			get	{return uploadText;}
			set {uploadText = value;}
		}

		/// <summary>
		/// 上传控件文件大小
		/// </summary>
		[Bindable(true),Browsable(true),Description("上传控件长度")]
		public int FileSize
		{
			get	{return fileSize;}
			set	{fileSize = value;}
		}

		/// <summary>
		/// 删除按钮样式
		/// </summary>
		[Bindable(true),Browsable(true),Description("删除按钮样式")]
		public string DeleteCss
		{
			get{return deleteCss;}
			set{deleteCss = value;}
		}

		/// <summary>
		/// 允许使用上传文件最大数量
		/// </summary>
		[Bindable(true),Browsable(true),Description("允许上传的最多文件数量")]
		public int MaxFileNum
		{
			get{return maxFileNum;}
			set{maxFileNum = value;}
		}

		/// <summary>
		/// 标记是否显示增加按钮
		/// </summary>
		[Bindable(true),Browsable(true),Description("是否显示增加按钮"),DesignOnly(true)]
		public bool AddFlag
		{
			get	{return addFlag;}
			set	{addFlag = value;}
		}

		/// <summary>
		/// 标记是否显示删除按钮
		/// </summary>
		[Bindable(true),Browsable(true),Description("是否显示删除按钮"),DesignOnly(true)]
		public bool DeleteFlag
		{
			get	{return deleteFlag;}
			set	{deleteFlag = value;}
		}
		#endregion

		#region generate HTML Source Code
		/// <summary>
		///    Enforces that the control be rendered in a server form tag.  This is necessary
		///    since the control requires posted data.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			if(Page != null)
			{
				Page.VerifyRenderingInServerForm(this);
			}
			base.Render(output);
		}

		/// <summary>
		/// 在PreRender事件中为建立action添加javascript
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			// Child controls exist by now, because the framework creates them before the PreRender
			// stage. The FindControl calls below depend on the "_FileNum" and "_MyFiles" IDs
			// assigned in CreateChildControls.
			base.OnPreRender (e);
			if (Page == null) return;

			// Without multipart encoding the browser posts only file names, and Request.Files
			// would be empty for the SaveFile* methods.
			EnsureEncType();


			//为了使用ONPRERENDER时产生脚本能上传数据
			//脚本中应加上EnsureEncType();
			string HTMLText = "";
			if( deleteFlag || addFlag)
			{
				
				HTMLText = "<script language=\"JavaScript\">";
				if( addFlag)
				{
					HTMLText += "function AddUploadFile()";
					HTMLText += "{";
					// Example: with the defaults count 1 and MaxFileNum 1, the counter already
					// holds 1, so clicking add shows the alert and returns false without adding a
					// row.
					HTMLText += "if (parseInt(document.forms[0]."+this.FindControl(this.UniqueID + "_FileNum").ClientID+".value) >= "+ maxFileNum.ToString()+")";
					HTMLText += "{";
					HTMLText += "alert('不再允许增加上传文件数量！');";
					HTMLText += "return false;";
					HTMLText += "}";
					HTMLText += "var str = '';";
					// The new row's markup is built as a single-quoted JS string. The optional
					// delete button below is appended inside that string before it is closed at
					// the next step.
					HTMLText += "str += '<table cellpadding=0 cellspacing=0><tr><td><INPUT type=\"file\" size=\""+FileSize.ToString()+"\" NAME=\"File\" class=\""+ inputCss.ToString()+"\">";
					
					if(deleteFlag)
					{
						HTMLText +=  "&nbsp;&nbsp;<input type=\"button\" value=\"删 除\" onclick=\"javascript:return DeleteUploadFile(this);\" class=\""+deleteCss.Trim()+"\">";
					}
					HTMLText += "</td></tr></table>';";
					HTMLText += "document.getElementById('" + this.FindControl(this.UniqueID+ "_MyFiles").ClientID.ToString() + "')" + ".insertAdjacentHTML(\"beforeEnd\", str);";
					// The counter is increased after the row is inserted. This posted value is
					// what LoadPostData uses to size the next render.
					HTMLText += "document.forms[0]."+this.FindControl(this.UniqueID + "_FileNum").ClientID+".value = parseInt(document.forms[0]."+this.FindControl(this.UniqueID + "_FileNum").ClientID+".value) + 1;";
					HTMLText += "return false;";
					HTMLText += "}";
				}
				if( deleteFlag)
				{
					HTMLText += "function DeleteUploadFile(telnoren)";
					HTMLText += "{";
					// Clears the cell that holds the clicked button, which removes its file input
					// too, and then decrements the counter.
					HTMLText += "telnoren.parentElement.innerHTML = \"\";";
					HTMLText += "document.forms[0]."+this.FindControl(this.UniqueID + "_FileNum").ClientID+".value = parseInt(document.forms[0]."+this.FindControl(this.UniqueID + "_FileNum").ClientID+".value) - 1;";
					HTMLText += "}";
				}
				HTMLText += "</script>";

				// The script is registered once under "UploadFileJs", and nothing is registered
				// when both buttons are turned off.
				if (!Page.IsClientScriptBlockRegistered("UploadFileJs")) 
				{
					Page.RegisterClientScriptBlock("UploadFileJs", HTMLText);
				}
			}
		}
		
		/// <summary>
		/// 在事件处理程序OnLoad中注册回发数据处理
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			if (Page != null) 
			{
				// Registration makes the page call LoadPostData on postback even though no posted
				// field is named exactly after this control.
				Page.RegisterRequiresPostBack(this);
			}
		}
	
				
		/// <summary>
		/// 添加name属性
		/// </summary>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender (writer);			
			// Puts the UniqueID in the outer tag's name attribute.
			writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
		}


		/// <summary>
		/// 控件子控件集设置
		/// 1.增加按钮
		/// 2.文件数量隐藏框
		/// 3.上传文件表格
		/// </summary>
		protected override  void CreateChildControls()
		{
			base.CreateChildControls();
			// Child IDs are the control's UniqueID plus a suffix. OnPreRender and LoadPostData
			// look them up by the same strings.
			table.ID = this.UniqueID + "_Table";
			//============================================
			//添加增加文件上传文件按钮
			//============================================
			if(addFlag )
			{
				
				TableRow tr = new TableRow();
				TableCell td = new TableCell();
				tr.Cells.Add(td);
				table.Rows.Add(tr);
				Button btn = new Button();
				// AddUploadFile always returns false, so this server Button adds a row in the
				// browser instead of posting back.
				btn.Attributes.Add("onclick","javascript:return AddUploadFile();");
				// An empty ButtonText falls back to a fixed caption; otherwise the property value
				// is used.
				if( buttonText != string.Empty)	btn.Text = buttonText;
				else btn.Text = "增加上传文件";
				if (buttonCss != string.Empty) btn.CssClass = buttonCss;
				td.Controls.Add(btn);
			}

			TextBox t = new TextBox();
			t.ID = this.UniqueID + "_FileNum";
			// A zero width keeps the counter out of view while it is still posted with the form.
			t.Width = 0;
			t.Text = count.ToString();
			this.Controls.Add(t);
			TableRow tr1 = new TableRow();
			TableCell td1 = new TableCell();
			td1.ID = this.UniqueID + "_MyFiles";
			tr1.Cells.Add(td1);
			table.Rows.Add(tr1);
			td1.Controls.Add(CreateFilesTable());
			table.CellPadding = 0;
			table.CellSpacing = 0;
			this.Controls.Add(table);	
		}
		
		/// <summary>
		/// 创建上传文件的表格布局
		/// </summary>
		private Table CreateFilesTable()
		{
			int i = 0;                           //控件集的起始值
			int j = 0;                           //取默认文件个数
		
			j =count;
		
		  Table newtable = new Table();


			// One row per count. A count of zero or less gives an empty table, leaving only the
			// add button for the user.
			for( i = 0; i < j; i++)
			{
			// 绘制表格
			  TableRow tr = new TableRow();
			  TableCell td = new TableCell();
			  tr.Cells.Add(td);
			  // Written as literal HTML, not server controls, so uploads are read only through
			  // Request.Files. Every input shares the name File.
			  td.Text = "<INPUT type='file' size='"+FileSize.ToString()+"' NAME='File' class='"+inputCss.ToString()+"'>";
				if( DeleteFlag)
				{
					td.Text = td.Text + "&nbsp;&nbsp;<input type=\"button\" value=\"删 除\" onclick=\"javascript:return DeleteUploadFile(this);\" class='"+deleteCss.Trim()+"'>";
				}
				newtable.Rows.Add(tr);
			}
			
			newtable.CellPadding = 0;
			newtable.CellSpacing = 0;
			return newtable;
		}

		/// <summary>
		/// 跟踪视图状态，包括自身属性和类型集合。
		/// </summary>
		protected  override void TrackViewState()
		{
			base.TrackViewState ();
			((IStateManager)_viewState).TrackViewState();
			((IStateManager)items).TrackViewState();
		}
			
		/// <summary>
		/// 将Viewstate保存到对象
		/// </summary>
		protected override object SaveViewState()
		{
			object baseState = base.SaveViewState();
			object itemsState = items.SaveViewState();
			// The fields are copied into the bag at save time, so values set at any point in the
			// request are persisted. Numbers are stored as strings and parsed back in
			// LoadViewState.
			ChangeKeys("Text",text);
			ChangeKeys("Count",count.ToString());
			ChangeKeys("ButtonText",buttonText);
			ChangeKeys("FilePath",filePath);
			ChangeKeys("ButtonCss",buttonCss);
			ChangeKeys("UploadText",uploadText);
			ChangeKeys("FileSize",fileSize.ToString());
			ChangeKeys("DeleteCss",deleteCss);
			ChangeKeys("InputCss",inputCss);
			ChangeKeys("MaxFileNum",maxFileNum.ToString());
			object viewState = ((IStateManager)_viewState).SaveViewState();
			// Order matters: LoadViewState reads First as the base state, Second as the collection
			// and Third as the bag.
			return new Triplet(baseState, itemsState, viewState);
			
		}

		/// <summary>
		/// 将保存到对象的Viewstates加载。
		/// </summary>
		/// <param name="savedState">保存的视图状态</param>
		protected  override void LoadViewState(object savedState)
		{
			if(savedState != null)
			{
				int i = 0;
								
				Triplet itemsState = (Triplet)savedState;
				base.LoadViewState(itemsState.First);
				((IStateManager)items).LoadViewState(itemsState.Second);
				//Mono的StateBag保存为Hashtable，.NET的为Pair
				IDictionary savedBag = itemsState.Third as IDictionary;
				// Handles either a dictionary or a Pair for the saved bag. The dictionary case is
				// converted to a Pair of key and value lists, so the loop below treats both the
				// same way.
				Pair viewState = savedBag == null ? (Pair)itemsState.Third : new Pair(new ArrayList(savedBag.Keys), new ArrayList(savedBag.Values));

				// The bag is emptied and refilled so that only the saved keys remain before the
				// fields are read back.
				_viewState.Clear();
				ArrayList keyList = (ArrayList)viewState.First;
				ArrayList itemList = (ArrayList)viewState.Second;

				for(i = 0; i < keyList.Count;i++)
				{
					_viewState.Add(keyList[i].ToString(),itemList[i]);
				}
				// String fields become "" when their key is missing. Count, FileSize and
				// MaxFileNum are parsed only when present and keep their current values otherwise;
				// a present but non-numeric value makes int.Parse throw.
				text = GetKeyValue("Text");
				if(GetKeyValue("Count") != string.Empty)	count = int.Parse(GetKeyValue("Count"));
				buttonText = GetKeyValue("ButtonText");
				filePath = GetKeyValue("FilePath");
				buttonCss = GetKeyValue("ButtonCss");
				uploadText = GetKeyValue("UploadText");
				deleteCss = GetKeyValue("DeleteCss");
				uploadText = GetKeyValue("UploadText");
				inputCss = GetKeyValue("InputCss");
				if(GetKeyValue("FileSize") != string.Empty)	fileSize = int.Parse(GetKeyValue("FileSize"));
				if(GetKeyValue("MaxFileNum") != string.Empty)	maxFileNum = int.Parse(GetKeyValue("MaxFileNum"));
		      }
	      }

		#endregion
		
		/// <summary>
		///    Signals the control that it should raise any change events it has.
		/// </summary>
		public void RaisePostDataChangedEvent()
		{
		}
			

		/// <summary>
		///    Loads the post data sent by the HTTP post and updates the properties of 
		///    the control.
		/// </summary>
		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			//给上传文件个数重新取值，由于根据用户操作可能会导致个数变化
			string fileNumKey = this.UniqueID + "_FileNum";
			string FileNum = null;
			foreach (string name in postCollection.AllKeys)
			{
				// Matches the counter field either by its exact name or by a key ending in "$"
				// plus that name. If several keys match, the last one in AllKeys wins.
				if (name != null && (name == fileNumKey || name.EndsWith("$" + fileNumKey))) FileNum = postCollection[name];
			}
			if (FileNum != null)
			{
				// A missing or malformed counter leaves count unchanged instead of throwing.
				try { count = int.Parse(FileNum); }
				catch (FormatException) {}
				catch (OverflowException) {}
			}
			// Returning false means RaisePostDataChangedEvent is never requested, so no change
			// event is raised.
			return false;
		}		

		/// <summary>
		///    Ensures that the enclosing form will post data to this page.
		/// </summary>
		protected virtual void EnsureEncType()
		{
			Control ParentControl = this.Parent;
			// Climbs the parents until an exact HtmlForm or Page type is found. Nothing is changed
			// when no HtmlForm sits above the control.
			while (ParentControl != null && ParentControl.GetType() != typeof(HtmlForm) 
				&& ParentControl.GetType() != typeof(Page))
			{
				ParentControl = ParentControl.Parent;
			}

			HtmlForm form = ParentControl as HtmlForm;
			if (form != null)
			{
				form.Enctype = "multipart/form-data";
			}
		}

		/// <summary>   
		/// 对界面控件所绑定变量进行修改的功能函数。              
		/// </summary>
		/// <param name="key">Viewstate[]中的一个主键值</param>
		/// <param name="keyValue">属性值</param>
		private void ChangeKeys(string key,string keyValue)
		{
			// Both branches store keyValue under key. A new or dirty key goes through Add, and an
			// existing clean key goes through the indexer.
			if (!((IDictionary)_viewState).Contains(key) || _viewState.IsItemDirty(key))
			{
				_viewState.Add(key, keyValue);
			}
			else
			{
				_viewState[key] = keyValue;
			}
		}

		/// <summary>   
		/// 查找指定名字的属性值               
		/// </summary>
		/// <param name="key">Viewstate[]中的一个主键值</param>
		private string GetKeyValue(string key)
		{
			// A missing key and a null value both come back as "", which LoadViewState treats as
			// "not saved".
			if (((IDictionary)_viewState).Contains(key) && _viewState[key] != null) 
			{
				return _viewState[key].ToString();
			} 
			else return string.Empty;
		}
		
		#region 保存文件的几种方式
		//保存文件的方式有多种
		//1.虚拟路径＋虚拟文件名＋扩展名
		//2.虚拟路径＋原文件名＋扩展名
		//3.随机选择虚拟路径＋虚拟文件名
		/// <summary>
		/// 使用虚拟文件名保存文件，并返回虚拟文件名的ArrayList
		/// </summary>
		public ArrayList SaveFileUseVirtualName()
		{
			// Every file in the request is saved, including files from other upload controls on
			// the same page, not just rows belonging to this control.
			HttpFileCollection files = HttpContext.Current.Request.Files;
			int i = 0;
			ArrayList fileInfo = new ArrayList();
			for(i = 0; i < files.Count;i++)
			{
				HttpPostedFile postedFile = files[i];
				string fileVirtualName = attachManage.GetVirtualName(postedFile.FileName.Trim());
				string postFilePath = this.FilePath + fileVirtualName;
				try
				{
					postedFile.SaveAs(postFilePath);
					fileInfo.Add(fileVirtualName);
				}
				catch (Exception e)
				{
					// A failing file stops the loop. Files already saved stay on disk, and the
					// original exception text becomes the new exception's message.
					throw new Exception(e.ToString());
				}
			}
			return fileInfo;
		}

		/// <summary>
		/// 使用原始文件名保存文件，并返回原始文件名的ArrayList
		/// </summary>
		public ArrayList SaveFileUseRealName()
		{
			HttpFileCollection files = HttpContext.Current.Request.Files;
			int i = 0;
			ArrayList fileInfo = new ArrayList();
			for(i = 0; i < files.Count;i++)
			{
				HttpPostedFile postedFile = files[i];
				// Path.GetFileName strips any directory part from the name AttachManage returns,
				// so only the bare file name is joined to FilePath.
				string fileVirtualName = Path.GetFileName(attachManage.GetFileName(postedFile.FileName.Trim()));
				string postFilePath = this.FilePath+ fileVirtualName;
				try
				{
					postedFile.SaveAs(postFilePath);
					fileInfo.Add(fileVirtualName);
				}
				catch (Exception e)
				{
					throw new Exception(e.ToString());
				}
			}
			return fileInfo;
		}
		
		/// <summary>
		/// 使用虚拟路径和原始文件名保存文件，并返回原始文件名的ArrayList
		/// </summary>
		public ArrayList SaveFileUseVirtualPath(string virtualPath)
		{
			HttpFileCollection files = HttpContext.Current.Request.Files;
			int i = 0;
			ArrayList fileInfo = new ArrayList();
			for(i = 0; i < files.Count;i++)
			{
				HttpPostedFile postedFile = files[i];
				string fileVirtualName = Path.GetFileName(attachManage.GetFileName(postedFile.FileName.Trim()));
				// The subfolder is joined with a backslash but is not created here, so FilePath
				// plus virtualPath must already exist.
				string postFilePath = this.FilePath + virtualPath + "\\" +fileVirtualName;
				try
				{
					postedFile.SaveAs(postFilePath);
					fileInfo.Add(fileVirtualName);
				}
				catch (Exception e)
				{
					throw new Exception(e.ToString());
				}
			}
			return fileInfo;
		}
		
		/// <summary>
		/// 使用随机虚拟路径保存文件，文件名与虚拟路径相同，并返回虚拟名称的ArrayList
		/// </summary>
		public ArrayList SaveFileUseVirtualPath()
		{
			HttpFileCollection files = HttpContext.Current.Request.Files;
			int i = 0;
			ArrayList fileInfo = new ArrayList();
			for(i = 0; i < files.Count;i++)
			{
				HttpPostedFile postedFile = files[i];
				// Each file gets its own generated name, used both as a new folder under FilePath
				// and as the saved file's name. This code appends no extension.
				string virtualPath = attachManage.GetVirtualName();
				string postFilePath = this.FilePath + virtualPath + "\\" +virtualPath;
				try
				{
					// The folder is created first because SaveAs writes into it. CreateDirectory
					// does nothing when the folder already exists.
					Directory.CreateDirectory(this.FilePath + virtualPath);
					postedFile.SaveAs(postFilePath);
					fileInfo.Add(virtualPath);
				}
				catch (Exception e)
				{
					throw new Exception(e.ToString());
				}
			}
			return fileInfo;
		}

		#endregion

	}
}
