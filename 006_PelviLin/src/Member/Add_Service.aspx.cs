/*
 * Lets a logged-in member publish a new service listing or edit one of their own. On every
 * request, Page_Load loads the member's HR_WareInfor row into the ware field when the query string
 * has WareId. On first load it binds the class lists, the custom classes and any existing values;
 * on postback it rebinds the second-level list from the posted first-level choice.
 * SaveButton1_Click checks and saves an uploaded image, adds a watermark and a thumbnail, works
 * out the end date, and sends every field to the update or the add stored procedure. It relies on
 * Page_Load having already run, because ware decides which procedure is called.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web.UI.WebControls;
using JalneMex.Web.UI.WebControls.EzListBox;
using JalneMex.Web.UI.WebControls.EzRadioButton;
using PelviLin.PririVik_Base;

namespace PelviLin.Member
{
	/// <summary>
	/// 会员发布、修改自己的服务信息（WareStyle 服务），与后台 Modify_Service 对应
	/// </summary>
	public class Add_Service : MemberPage
	{
		protected JalneMex.Web.UI.WebControls.EzCheckBox.BaseCheckBox BaseCheckBox1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
		protected BaseListBox BaseListBox1, BaseListBox2;
		protected BaseRadioButton BaseRadioButton1, BaseRadioButton2, BaseRadioButton3, BaseRadioButton4, BaseRadioButton5, BaseRadioButton6, BaseRadioButton7, BaseRadioButton8;
		protected BaseRadioButtonGroup BaseRadioButtonGroup1, BaseRadioButtonGroup2;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1, BaseTextBox2, BaseTextBox3, BaseTextBox4, BaseTextBox5, BaseTextBox6, BaseTextBox7, BaseTextBox8, BaseTextBox9, BaseTextBox10;
		protected JalneMex.Web.UI.WebControls.EzUploadFile.BaseUploadFile BaseUploadFile1;
		protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
		protected Image Image1;
		protected Label Label1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1, SystemPanel3;
		protected TextBox TextBox1;

		/// <summary>
		/// Null means a new listing is being added. It is set only when WareId is given and the row
		/// belongs to this user.
		/// </summary>
		DataTable ware;
		/// <summary>
		/// Parsed from the session on every use. A missing FrontUserId makes ToString throw a
		/// NullReferenceException.
		/// </summary>
		int UserId { get { return int.Parse(Session["FrontUserId"].ToString()); } }

		/// <summary>
		/// Fills a list box with the HR_WareClass rows whose ParentID matches, showing Name and
		/// keeping WareClassId as the value. Page_Load passes 0 for the first list and the chosen
		/// first-level id for the second.
		/// </summary>
		void ClassBind(BaseListBox list, int parentId)
		{
			list.BindList(Query("select * from HR_WareClass where ParentID=@p0 order by WareClassId", parentId).DefaultView, "Name", "WareClassId");
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			Ajax.Utility.RegisterTypeForAjax(typeof(PririVik_Base.SystemAjax.ShowInforManage));
			// SaveCheck runs in the browser before posting, and a false return stops the postback.
			SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
			RegisterCheckScript(SystemPanel1, "Add_Processing", "../Js/CheckFunction.js");
			TextBox1.Text = SystemControls.SystemService.Instance.GetUploadImageType();
			if (ContactKey(Request.QueryString.AllKeys, "WareId"))
			{
				// 只能修改自己的信息
				ware = Query("select * from HR_WareInfor where WareId=@p0 and UserId=@p1", int.Parse(Request.QueryString["WareId"]), UserId);
				// Response.Redirect ends the request here, so a row that is missing or belongs to
				// another member never reaches the code below.
				if (ware.Rows.Count == 0) Response.Redirect("Manage_WarePassed.aspx");
			}
			if (!IsPostBack)
			{
				ClassBind(BaseListBox1, 0);
				// The extra item "0" stands for no custom class. It is what gets saved as
				// MyClassId when the member picks none.
				BaseDropDownList1.BindList(Query("select * from HR_WareMyClass where UserId=@p0 order by ClassSort", UserId).DefaultView, "MyClassName", "MyClassId", new ListItem("请选择自定义分类", "0"));
				if (ware != null)
				{
					DataRow row = ware.Rows[0];
					SystemPanel1.Dt = ware;
					SystemPanel1.Retrieve();
					FCKeditor1.Value = row["Content"].ToString();
					// Label1 holds the saved ImageWatermark value. SaveButton1_Click reads "1"
					// from it so that an image is not watermarked twice.
					Label1.Text = row["ImageWatermark"].ToString();
					// The second list must be bound under the row's BigId before its MediumId can
					// be selected.
					ClassBind(BaseListBox2, int.Parse(row["BigId"].ToString()));
					BaseListBox2.SelectItemFromValue(row["MediumId"].ToString());
					if (row["ImageName1"].ToString() != "") Image1.ImageUrl = "/UploadFiles/Ware/" + row["ImageName1"];
				}
				BaseListBox1.Attributes["onchange"] = "javascript:return GetClass1(this);";
				BaseRadioButton1.Attributes["onclick"] = "javascript:return Panel1Visible();";
				BaseRadioButton2.Attributes["onclick"] = BaseRadioButton3.Attributes["onclick"] = "javascript:return Panel2Visible();";
				// The current member's company details are bound on first load only.
				SystemPanel3.Dt = Query("select * from HR_CompanyInfor where UserId=@p0", UserId);
				SystemPanel3.Retrieve();
			}
			else
			{
				// The posted second-level value is read from the raw form before ClassBind
				// replaces the items, then selected again. If the first list has no selection,
				// SelectedItem is null and the next line throws.
				string twoId = Request.Form["BaseListBox2"];
				ClassBind(BaseListBox2, int.Parse(BaseListBox1.SelectedItem.Value));
				BaseListBox2.SelectItemFromValue(twoId);
			}
			// Runs on every request, so the panel shown follows BaseRadioButton1 after a postback
			// as well.
			ClientScript.RegisterStartupScript(GetType(), "qjp", BaseRadioButton1.Checked ? "<script>Panel1Visible();</script>" : "<script>Panel2Visible();</script>");
		}

		protected void SaveButton1_Click(object sender, EventArgs e)
		{
			// Images are saved in the Ware folder under this path, and their thumbnails in the
			// WareCut folder.
			string path = ConfigurationManager.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\";
			string imagename = "";
			if (BaseUploadFile1.PostedFile.FileName.Trim() != "")
			{
				// ImageIllegal returns "0" for an accepted type and a message otherwise. When the
				// browser's content type is rejected, the type guessed from the file extension
				// gets a second chance.
				string returntype = ImageIllegal(BaseUploadFile1.PostedFile.ContentType);
				if (returntype == "0") returntype = ImageIllegal(System.Web.MimeMapping.GetMimeMapping(BaseUploadFile1.PostedFile.FileName.Trim()));
				if (returntype != "0")
				{
					RegisterMessageBox(returntype);
					return;
				}
				// An empty or zero ImageSize makes GetUploadImageSize return 0, so every non-empty
				// upload is refused.
				if (BaseUploadFile1.PostedFile.ContentLength > SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize())
				{
					RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize() + "字节大小的图片！");
					return;
				}
				// The trailing backslash is needed because SaveFileUseVirtualName joins FilePath
				// and the file name directly.
				BaseUploadFile1.FilePath = path + "Ware\\";
				imagename = BaseUploadFile1.SaveFileUseVirtualName();
			}
			// 新图片加水印（选中时）并生成缩略图；原图片选中水印而尚未加过时补加
			string image = imagename != "" ? imagename : BaseLabel2.Text.Trim();
			// For example: no new upload, an image name in BaseLabel2, the box checked and Label1
			// "0" gives a watermark and a new thumbnail; with Label1 "1" nothing is redone.
			if (image != "" && (imagename != "" || BaseCheckBox1.Checked && Label1.Text != "1"))
			{
				if (BaseCheckBox1.Checked) ImageWater(path + "Ware\\" + image);
				// The thumbnail keeps the same virtual name in WareCut, which is where SellDetail
				// loads it from.
				GetThumbnail(path + "Ware\\" + image, path + "WareCut\\" + image, 100, 100, 1);
			}

			string enddate = "";
			// Each period button maps by index to a day count; BaseRadioButton6, for example,
			// gives today plus 30 days. If none is checked, EndDate stays empty. The date text
			// follows the current culture, and SellDetail shows only listings whose EndDate has
			// not passed.
			BaseRadioButton[] periods = { BaseRadioButton4, BaseRadioButton5, BaseRadioButton6, BaseRadioButton7, BaseRadioButton8 };
			int[] days = { 10, 20, 30, 90, 180 };
			for (int i = 0; i < periods.Length; i++)
			{
				if (periods[i].Checked) enddate = DateTime.Today.AddDays(days[i]).ToString();
			}

			// Name/value pairs for the stored procedure. WareStyle is fixed to 服务, so SellDetail
			// shows the service field list, and columns this form lacks are sent as empty or "0".
			// ImageWatermark is "1" only when the box is checked and there is an image.
			// ShortContent is the editor text without HTML, cut by GetSubString to a width of 50.
			List<string[]> parameters = new List<string[]> {
				new string[] {"WareType", BaseRadioButtonGroup1.ControlText},
				new string[] {"WareTitle", BaseTextBox1.Text.Trim()},
				new string[] {"WareKey", BaseTextBox2.Text.Trim()},
				new string[] {"WareStyle", "服务"},
				new string[] {"BigId", BaseListBox1.SelectedItem.Value},
				new string[] {"MediumId", BaseListBox2.SelectedItem.Value},
				new string[] {"SmallId", "0"},
				new string[] {"Brand", ""},
				new string[] {"Model", ""},
				new string[] {"Content", FCKeditor1.Value},
				new string[] {"ImageName1", image},
				new string[] {"ImageWatermark", BaseCheckBox1.Checked && image != "" ? "1" : "0"},
				new string[] {"Units", BaseTextBox3.Text.Trim()},
				new string[] {"Price", BaseTextBox4.Text.Trim()},
				new string[] {"SmallOrderNum", BaseTextBox5.Text.Trim()},
				new string[] {"GoodsTotal", BaseTextBox6.Text.Trim()},
				new string[] {"EndDate", enddate},
				new string[] {"UserPeriod", BaseRadioButtonGroup2.ControlText},
				new string[] {"ProxyBaseMoney", ""},
				new string[] {"ProxyMustMoney", ""},
				new string[] {"ProxyJoinMoney", ""},
				new string[] {"BuyNum", BaseTextBox7.Text.Trim()},
				new string[] {"BuyPacking", BaseTextBox8.Text.Trim()},
				new string[] {"BuyPriceRemark", BaseTextBox9.Text.Trim()},
				new string[] {"BuySpecification", BaseTextBox10.Text.Trim()},
				new string[] {"MyClassId", BaseDropDownList1.SelectedValue},
				new string[] {"SendPeriod", ""},
				new string[] {"ShortContent", SystemControls.SqlHelper.CommonService.Instance.GetSubString(NoHTML(FCKeditor1.Value), 50)}
			};
			if (ware != null)
			{
				// The key comes from the loaded row, not the query string, so only the member's
				// own listing can be updated.
				parameters.Add(new string[] {"WareId", ware.Rows[0]["WareId"].ToString()});
				if (ExecuteProcedure("dbo.PririVik_Ware_Update", parameters.ToArray()) != -1)
				{
					ClientScript.RegisterStartupScript(GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
				}
				else
				{
					RegisterMessageBox("修改失败请重新提交");
				}
				// Returning here keeps the add branch from also running.
				return;
			}
			// The new WareId is taken as the current maximum plus one.
			parameters.Add(new string[] {"WareId", (Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.GetMaxNo("WareId", "HR_WareInfor") + 1).ToString()});
			parameters.Add(new string[] {"UserId", UserId.ToString()});
			parameters.Add(new string[] {"State", State});
			if (ExecuteProcedure("dbo.PririVik_Ware_Add", parameters.ToArray()) != -1)
			{
				// After a successful add, the member's AccountCent grows by HR_AddCents.AddSell,
				// with a null AccountCent or AddSell treated as 0.
				Query("Update HR_CompanyUser set AccountCent=isnull(AccountCent,0) +(select isnull(AddSell,0) from HR_AddCents) where UserId=@p0", UserId);
				WareRightCheck("SaveService");
			}
			else
			{
				RegisterMessageBox("添加失败请重新提交");
			}
		}
	}
}
