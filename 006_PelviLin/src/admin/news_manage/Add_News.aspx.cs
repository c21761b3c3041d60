/*
 * Admin page that creates a news item, or edits one when the query string carries NewsId. On the
 * first load, Page_Load reads ParentId to build the category tree, set the heading and check the
 * user's rights. It also reads NewsId to fill the form from HR_NewsInfor. SaveButton1_Click checks
 * any uploaded image and then calls an update procedure for an existing item or an add procedure
 * for a new one. A new item's id is the table's largest NewsId plus one. SaveButton2_Click only
 * closes the browser window.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using SystemControls;
using SystemControls.SqlHelper;
using PelviLin.PririVik_Base.SystemAjax;
using PelviLin.PririVik_Base;
using TreeNode = Microsoft.Web.UI.WebControls.TreeNode;
namespace PelviLin.admin.news_manage
{
	/// <summary>
	/// Add_News 的摘要说明。
	/// </summary>
	public class Add_News : PririVik_Base.AdminPage
	{
		/// <summary>
		/// These fields bind by name to server controls in the markup; checkboxes 1 to 3 become the
		/// HotNews, CanSay and IsHead flags when saving.
		/// </summary>
		protected JalneMex.Web.UI.WebControls.EzCheckBox.BaseCheckBox BaseCheckBox1;
		protected JalneMex.Web.UI.WebControls.EzCheckBox.BaseCheckBox BaseCheckBox2;
		protected JalneMex.Web.UI.WebControls.EzCheckBox.BaseCheckBox BaseCheckBox3;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton4;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton5;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton6;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton7;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton8;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton9;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup2;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup3;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup4;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
		protected JalneMex.Web.UI.WebControls.EzUploadFile.BaseUploadFile BaseUploadFile1;
		protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Label Label1;
		protected int ParentId;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton2;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected Microsoft.Web.UI.WebControls.TreeView TreeView1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Registers these types so client script can call their Ajax methods.
			Ajax.Utility.RegisterTypeForAjax(typeof(ShowInforManage));
			Ajax.Utility.RegisterTypeForAjax(typeof(UserRegister));

			// SaveCheck runs in the browser first; if it returns false, the postback is cancelled.
			this.SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
			this.RegisterCheckScript(this.SystemPanel1,"AdminNewsInfor","/js/CheckFunction.js");
			// Runs on every request, postbacks included, and shows the allowed upload image types
			// from SystemService.
			this.TextBox1.Text = SystemControls.SystemService.Instance.GetUploadImageType();
			// GetTitle runs on a tree click, and returning false stops the click's default action.
			TreeView1.Attributes.Add("onclick ","GetTitle();return false ");
			
						
			// Only on the first load; on postbacks the tree and fields keep their view state and
			// are not rebuilt or reloaded.
			if(!this.Page.IsPostBack) 
			{
				this.SystemPanel1.CreatePrimaryKeys(new string[] {"NewsId"});
				
				// int.Parse throws FormatException when ParentId is not an integer.
				if (ContactKey(Request.QueryString.AllKeys,"ParentId"))
				{
					ParentId = int.Parse(Request.QueryString["ParentId"].ToString());
					BindRoot(ParentId);
					// ParentId values 1, 2 and 3 each set the heading and check rights against the
					// News_Manage page with the same NewsType. A result of 0 redirects to the
					// error page, which ends the response. Other values build the tree but skip
					// the heading and the rights check.
					if (ParentId == 1)
					{
                        Label1.Text = "行业新闻";
                        if (base.CheckRights(Session["SysUserId"].ToString(), "http://localhost:6945/admin/news_manage/News_Manage.aspx?NewsType=1") == 0)
						{
							Response.Redirect("/Error/Error.aspx?ErrorId=1");
						}
					}
					if (ParentId == 2)
					{
                        Label1.Text = "企业新闻";
                        if (base.CheckRights(Session["SysUserId"].ToString(), "http://localhost:6945/admin/news_manage/News_Manage.aspx?NewsType=2") == 0)
						{
							Response.Redirect("/Error/Error.aspx?ErrorId=1");
						}
					}
					if (ParentId == 3)
					{
                        Label1.Text = "价格行情";
                        if (base.CheckRights(Session["SysUserId"].ToString(), "http://localhost:6945/admin/news_manage/News_Manage.aspx?NewsType=3") == 0)
						{
							Response.Redirect("/Error/Error.aspx?ErrorId=1");
						}
					}
				
				}
			
				// Starts as an empty view so the Dispose call below has an object even without
				// NewsId.
				DataView dv = new DataView();

				if (ContactKey(Request.QueryString.AllKeys,"NewsId"))
				{
					int NewsId = int.Parse(Request.QueryString["NewsId"].ToString());
					dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_NewsInfor where NewsId=" + NewsId.ToString());
					if(dv.Count > 0) 
					{
						// The row's table goes to the panel; the rich-text content and image
						// preview are set directly below.
						this.SystemPanel1.Dt = dv.Table;
						this.SystemPanel1.Retrieve();
						this.FCKeditor1.Value = dv[0]["Content"].ToString();
						if(dv[0]["NewsImageName"].ToString()!="")
						{
							// The preview is shown only when a stored image name exists.
							Image1.ImageUrl = "/UploadFiles/News/"+dv[0]["NewsImageName"].ToString();
						}
					}	
				
				}
				if (dv != null) dv.Dispose();
			}		
				
		}

		/// <summary>
		/// Loads the HR_NewsClass rows whose ParentId equals the argument, ordered by ClassSort, as
		/// top-level nodes. Each node's ID is its Id, and its subtree is built by BindChild.
		/// </summary>
		private void BindRoot(int ParentId)
		{
			int i =0;
			DataView dv = new DataView();
			string sql ;
			sql = "select * from HR_NewsClass where ParentId=" + ParentId.ToString() + " order by ClassSort ";
			
			
			dv = DataSqlHelper.Instance.ExecuteDataView(sql,"HR_NewsClass");
			
			TreeView1.Nodes.Clear();
			for (i = 0;  i < dv.Count ; i++) 
			{
				TreeNode tn = new TreeNode();
				tn.Text = dv[i]["name"].ToString();
				tn.ID = dv[i]["Id"].ToString();
				tn.ImageUrl = "";
				this.TreeView1.Nodes.Add(tn);
				BindChild(int.Parse(dv[i]["Id"].ToString()),tn);
			
			}

			if (dv != null) dv.Dispose();
		
		
		}
		/// <summary>
		/// Adds, depth first, every class whose parent is id under parentNode and recurses until a
		/// class has no children. IsNull makes a null ParentID match id 0. Target holds the parent
		/// id as text.
		/// </summary>
		private void BindChild(int id , TreeNode parentNode)
		{
			int i=0;
			DataView dv = new DataView();
			string sql = "select * from HR_NewsClass where IsNull(ParentID, 0)=" + id.ToString() + " order by ClassSort";
			dv = DataSqlHelper.Instance.ExecuteDataView(sql,"HR_NewsClass");
			for(i=0; i<dv.Count ;i++) 
			{
				TreeNode tn = new TreeNode();	
				tn.Text = dv[i]["name"].ToString();
				tn.ID = dv[i]["Id"].ToString();
				tn.ImageUrl = "";
				tn.Target = dv[i]["ParentId"].ToString();
				parentNode.Nodes.Add(tn);		
				BindChild(int.Parse(dv[i]["Id"].ToString()),tn);
			}
			if (dv != null) dv.Dispose();	
		}

		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{		
            string UploadImageName = string.Empty;
		    string EndDate = "";
			// The three flags are sent as the strings "0" or "1".
			string sileState = "0";
			string say = "0";
			string isHead = "0";
			if(this.BaseCheckBox1.Checked)
				sileState = "1";
			if(this.BaseCheckBox2.Checked)
				say = "1";
			if(this.BaseCheckBox3.Checked)
				isHead = "1";

			// The end date is today at midnight plus 365 days, as text in the server culture's
			// format. Only the insert uses it.
			DateTime now=DateTime.Today;
			now=now.AddDays(365); 
			EndDate = now.ToString();
			// An upload is checked by content type, then by real image content, then by size. Any
			// failure shows a message and returns before anything is saved.
			if(this.BaseUploadFile1.PostedFile.FileName.Trim()!="")
			{
				//验证文件是否合法
				string fail= ImageIllegal(this.BaseUploadFile1.PostedFile.ContentType.ToString());
				// ImageIllegal returns "0" when the type is accepted; anything else is the message
				// to show.
				if(fail !="0")
				{
					RegisterMessageBox(fail);
					return;
				}
				if(!IsRealImage(this.BaseUploadFile1.PostedFile))
				{
					RegisterMessageBox("您上传的文件不是有效的图片！");
					return;
				}
				// The size limit is in bytes.
				if(this.BaseUploadFile1.PostedFile.ContentLength > CommonService.Instance.GetUploadImageSize()) 
				{
					RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + CommonService.Instance.GetUploadImageSize().ToString() + "字节大小的图片！");
					return;
				}
                // The folder comes from the PhysicalAttachPath app setting. SaveFileUseVirtualName
                // returns the stored name, which becomes @NewsImageName.
                BaseUploadFile1.FilePath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim()+"/UploadFiles\\News\\";
				UploadImageName = BaseUploadFile1.SaveFileUseVirtualName();
			}

			if (ContactKey(Request.QueryString.AllKeys,"NewsId"))
			{

				string NewsId = Request.QueryString["NewsId"].ToString();

				// Without a new upload, the name already shown in BaseLabel1 is sent so the stored
				// image is kept.
				if(UploadImageName =="")
				{
					UploadImageName = BaseLabel1.Text.Trim().ToString();
				}

				// The update sends 17 pairs. Unlike the insert, it passes no UserId, NewsType or
				// EndDate.
				string[][] param = new string[17][]{
													   new string[]{"NewsId",NewsId},
													   new string[]{"@NewsTitle",BaseTextBox1.Text.Trim()},
													   new string[]{"@NewsImageName",UploadImageName},
													   new string[]{"@Content",FCKeditor1.Value},
													   new string[]{"@NewsClassId",BaseTextBox2.Text.Trim()},
													   new string[]{"@NewsResource",BaseTextBox3.Text.Trim()},
													   new string[]{"@NewsAuthor",BaseTextBox4.Text.Trim()},
													   new string[]{"@HotNews",sileState},
													   new string[]{"@CanSay",say},
													   new string[]{"@NewsRight",BaseRadioButtonGroup2.ControlText.ToString()},
													   new string[]{"@SendDate",BaseTextBox5.Text.Trim()},
													   new string[]{"@State",BaseRadioButtonGroup1.ControlText.ToString()},
													   new string[]{"@NewsKind",BaseRadioButtonGroup3.ControlText.ToString()},
													   new string[]{"@NewsClassName",BaseTextBox6.Text.Trim()},
													   new string[]{"@IsHead",isHead},
													   new string[]{"@IsSlide",BaseRadioButtonGroup4.ControlText.ToString()},
													   new string[]{"@NewsKey",BaseTextBox7.Text.Trim()}};


				// A result of -1 is treated as failure; any other value counts as success.
				int result = ExecuteProcedure("dbo.PririVik_News_Update",param);
				if (result != -1) 
				{
					// On success the browser shows an alert and closes the edit window.
					Page.ClientScript.RegisterStartupScript(GetType(),""," <script>alert('修改成功');window.close();window.opener=null; </script>");
				}
				else 
				{
					RegisterMessageBox("修改失败请重新提交");
				}
				
			
			}
			else
			{
				
				// Read again because the field set in Page_Load does not survive into this
				// postback.
				if (ContactKey(Request.QueryString.AllKeys,"ParentId"))
				{
					ParentId = int.Parse(Request.QueryString["ParentId"].ToString());
				}

				// For example, if the largest NewsId in the panel's table is 41, the new item gets
				// 42.
				int testNewsId = DataSqlHelper.Instance.GetMaxNo("NewsId",this.SystemPanel1.TableName) + 1;
				
				string[][] param = new string[20][]{
													   new string[]{"NewsId", testNewsId.ToString()},
													   new string[]{"UserId",""},
													   new string[]{"@NewsTitle",BaseTextBox1.Text.Trim()},
													   new string[]{"@NewsImageName",UploadImageName},
													   new string[]{"@Content",FCKeditor1.Value},
													   new string[]{"@NewsClassId",BaseTextBox2.Text.Trim()},
													   new string[]{"@NewsResource",BaseTextBox3.Text.Trim()},
													   new string[]{"@NewsAuthor",BaseTextBox4.Text.Trim()},
													   new string[]{"@HotNews",sileState},
													   new string[]{"@CanSay",say},
													   new string[]{"@NewsRight",BaseRadioButtonGroup2.ControlText.ToString()},
													   new string[]{"@SendDate",BaseTextBox5.Text.Trim()},
													   new string[]{"@NewsType",ParentId.ToString()},
													   new string[]{"@State",BaseRadioButtonGroup1.ControlText.ToString()},
													   new string[]{"@EndDate",EndDate},
													   new string[]{"@NewsKind",BaseRadioButtonGroup3.ControlText.ToString()},
													   new string[]{"@NewsClassName",BaseTextBox6.Text.Trim()},
													   new string[]{"@IsHead",isHead},
													   new string[]{"@IsSlide",BaseRadioButtonGroup4.ControlText.ToString()},
													   new string[]{"@NewsKey",BaseTextBox7.Text.Trim()}

				};

				int result = ExecuteProcedure("dbo.PririVik_News_Add",param);

				if (result != -1) 
				{
					
					// On success the page reopens Add_News with the same ParentId in the window
					// named Content, giving an empty form for the next item.
					Response.Write(" <script language='javascript'>alert('提交成功');window.open('Add_News.aspx?ParentId="+ParentId.ToString()+"','Content') </script>");
				}
				else
				{
					RegisterMessageBox("添加失败请重新提交");
				}
			
			}
		}

		/// <summary>
		/// Closes the window without saving.
		/// </summary>
		protected void SaveButton2_Click(object sender, System.EventArgs e)
		{
			Page.ClientScript.RegisterStartupScript(GetType(),""," <script>window.close();window.opener=null; </script>");
		}
		
	}
}
