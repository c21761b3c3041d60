/*
 * Base page for front-end pages. OnInit fills the protected fields from the first rows of the
 * settings tables, from the payment platform rows and from the signed-in member's record, so
 * derived pages see the declared defaults until base.OnInit has run. The other members are helpers
 * that derived pages call on demand: parameterised queries and stored procedures through the
 * MSqlDSN app setting, SEO text, keyword highlighting, upload checks, watermarking and thumbnails.
 * The image checks rewind the upload stream so it can still be read afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using Quatalin.SystemManage.SqlHelper;
using SystemControls;

namespace PelviLin.PririVik_Base
{
	/// <summary>
	/// 前台页面基类：站点设置、分页存储过程、图片水印与缩略图
	/// </summary>
	public class FrontPage : Quatalin.SystemManage.FrontPage1
	{
		/// <summary>
		/// OnInit switches this page extension and signin to their .html forms when CreateHtml is
		/// "1".
		/// </summary>
		protected string HRhtml = ".aspx";
		protected string signin = "/Member/UserLogin.aspx";
		/// <summary>
		/// Stays "0" unless the settings row holds "1"; TwoBack is read only in that case.
		/// </summary>
		protected string TwoConfirm = "0";
		protected string TwoBack = "";
		protected string SiteName = "";
		protected string SiteName2 = "";
		protected string WebUrl = "";
		/// <summary>
		/// Kept when HR_BaseInfor.st is empty.
		/// </summary>
		protected string HighMember = "诚信通";
		protected string SellMessge = "0";
		protected string BuyTel = "";
		protected string UserName = "";
		protected string CompanyName = "";
		protected string Bargainor1_id = "";
		protected string Key1 = "";
		protected string Bargainor2_id = "";
		protected string Key2 = "";
		protected string titlestr = "";
		protected string keywordstr = "";
		protected string descriptionstr = "";

		public string FindCondition
		{
			// Kept in ViewState, so it survives postbacks of the same page.
			get { return MyConvert.Instance.ToString(ViewState["FindCondition"]); }
			set { ViewState["FindCondition"] = value; }
		}

		public int MyPage
		{
			// An unset page number reads as 1.
			get { return ViewState["MyPage"] == null ? 1 : (int)ViewState["MyPage"]; }
			set { ViewState["MyPage"] = value; }
		}

		/// <summary>
		/// Case-sensitive linear scan; an empty array gives false.
		/// </summary>
		public bool ContactKey(string[] parms, string key)
		{
			int i = 0;
			for (i = 0; i < parms.Length; i++)
			{
				if (parms[i] == key)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 当前会员是否为该问题的提问人
		/// </summary>
		public bool IsAsker(string askId)
		{
			int id;
			// Returns false without querying when no member is signed in or askId is not an
			// integer; a non-numeric session value makes int.Parse throw.
			return Session["FrontUserId"] != null && int.TryParse(askId, out id)
				&& DataSqlHelper.Instance.ExecuteDataView("select AskId from HR_AskInfor where AskId=" + id + " and UserId=" + int.Parse(Session["FrontUserId"].ToString()), "HR_AskInfor").Count > 0;
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// Only the first row of each settings table is used.
			DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * From HR_OperateInfor", "HR_OperateInfor");
			if (dv.Count > 0)
			{
				if (dv[0]["CreateHtml"].ToString() == "1")
				{
					HRhtml = ".html";
					signin = "/Member/signin.html";
				}
				if (dv[0]["TwoConfirm"].ToString() == "1")
				{
					TwoConfirm = dv[0]["TwoConfirm"].ToString();
					TwoBack = dv[0]["TwoBack"].ToString();
				}
				SellMessge = dv[0]["SellMessge"].ToString();
				BuyTel = dv[0]["BuyTel"].ToString();
			}
			dv = DataSqlHelper.Instance.ExecuteDataView("select * From HR_BaseInfor", "HR_BaseInfor");
			if (dv.Count > 0)
			{
				SiteName = dv[0]["Url"].ToString();
				// SiteName and WebUrl both come from the Url column; the Name column goes to
				// SiteName2.
				WebUrl = dv[0]["Url"].ToString();
				SiteName2 = dv[0]["Name"].ToString();
				if (dv[0]["st"].ToString() != "")
				{
					HighMember = dv[0]["st"].ToString();
				}
			}
			dv = DataSqlHelper.Instance.ExecuteDataView("select * From HR_OnlinePayPlat order by PlatId", "HR_OnlinePayPlat");
			// Rows with PlatId 1 and 2 fill the two id/key pairs, other ids are ignored, and the
			// last matching row wins.
			for (int i = 0; i < dv.Count; i++)
			{
				if (dv[i]["PlatId"].ToString() == "1")
				{
					Bargainor1_id = dv[i]["Bargainor_id"].ToString();
					Key1 = dv[i]["PayKey"].ToString();
				}
				if (dv[i]["PlatId"].ToString() == "2")
				{
					Bargainor2_id = dv[i]["Bargainor_id"].ToString();
					Key2 = dv[i]["PayKey"].ToString();
				}
			}
			dv.Dispose();
			// The member names stay empty when nobody is signed in or no joined company row
			// exists.
			if (Session["FrontUserId"] != null)
			{
				DataTable member = Query("select UserName,CompanyName from HR_CompanyUser,HR_CompanyInfor where HR_CompanyUser.UserId=HR_CompanyInfor.UserId and HR_CompanyUser.UserId=@p0", int.Parse(Session["FrontUserId"].ToString()));
				if (member.Rows.Count > 0)
				{
					UserName = member.Rows[0]["UserName"].ToString();
					CompanyName = member.Rows[0]["CompanyName"].ToString();
				}
			}
		}

		/// <summary>
		/// 以参数 @p0、@p1… 执行 SQL
		/// </summary>
		protected DataTable Query(string sql, params object[] values)
		{
			// Values bind in order as @p0, @p1 and so on: Query("... where a=@p0 and b=@p1", 5,
			// "x"). The connection string is the first MSqlDSN value.
			SqlDataAdapter adapter = new SqlDataAdapter(sql, System.Configuration.ConfigurationManager.AppSettings.GetValues("MSqlDSN")[0]);
			for (int i = 0; i < values.Length; i++) adapter.SelectCommand.Parameters.AddWithValue("@p" + i, values[i]);
			DataTable table = new DataTable();
			adapter.Fill(table);
			return table;
		}

		/// <summary>
		/// 执行存储过程，-1 为失败
		/// </summary>
		public int ExecuteProcedure(string ProcedureName, string[][] Params)
		{
			// Returns the UserRegister result unchanged.
			return new PelviLin.PririVik_Base.SystemAjax.UserRegister().ExecuteProcedure(ProcedureName, Params);
		}

		/// <summary>
		/// 执行分页存储过程，返回其结果集
		/// </summary>
		public DataSet GetCustomersData(string ProcedureName, string[][] Params)
		{
			DataSet ds = new DataSet();
			SqlConnection connection = new SqlConnection(System.Configuration.ConfigurationManager.AppSettings.GetValues("MSqlDSN")[0]);
			SqlCommand command = new SqlCommand(ProcedureName, connection);
			command.CommandType = CommandType.StoredProcedure;
			for (int i = 0; i < Params.Length; i++)
			{
				// Each inner array is a name/value pair, and every value is sent as VarChar.
				command.Parameters.Add(Params[i][0], SqlDbType.VarChar).Value = Params[i][1];
			}
			try
			{
				new SqlDataAdapter(command).Fill(ds);
			}
			finally
			{
				// The connection is disposed even when Fill throws.
				connection.Dispose();
			}
			return ds;
		}

		/// <summary>
		/// 按 HR_SearchGood 的设置取标题、关键字和描述
		/// </summary>
		public void SeoQuery(string SeoClassId)
		{
			DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * From HR_SearchGood", "HR_SearchGood");
			// int.Parse throws on a non-numeric id; when no row matches, the three SEO fields keep
			// their values.
			dv.RowFilter = "SeoClassId=" + int.Parse(SeoClassId).ToString();
			if (dv.Count > 0)
			{
				titlestr = dv[0]["TitleAddWord"].ToString();
				keywordstr = dv[0]["MetaKeywords"].ToString();
				descriptionstr = dv[0]["MetaDescription"].ToString();
			}
			dv.Dispose();
		}

		/// <summary>
		/// 关键字加红显示
		/// </summary>
		public string ReplaceColor(string text, string key)
		{
			if (key == null || key == "")
			{
				return text;
			}
			// Replace is case-sensitive and wraps every occurrence: text "a b a" with key "a" gets
			// two font tags.
			return text.Replace(key, "<font color=red>" + key + "</font>");
		}

		/// <summary>
		/// 去掉 HTML 标记
		/// </summary>
		public static string NoHTML(string Htmlstring)
		{
			// Removes everything from each < to the next >; of the entities only &nbsp; is turned
			// into a space. "<b>Hi</b>&nbsp;" becomes "Hi".
			Htmlstring = System.Text.RegularExpressions.Regex.Replace(Htmlstring, @"<[^>]*>", "");
			Htmlstring = Htmlstring.Replace("&nbsp;", " ");
			return Htmlstring.Trim();
		}

		/// <summary>
		/// 检查上传图片的格式，允许时返回 "0"
		/// </summary>
		public string ImageIllegal(string contentType)
		{
			string imageType = SystemService.Instance.GetUploadImageType();
			// The allowed list may be split by |, comma or semicolon. Entries are trimmed, empty
			// ones skipped, and case is ignored, so "image/gif|image/jpeg" accepts "IMAGE/JPEG ".
			string[] types = imageType.Split('|', ',', ';');
			for (int i = 0; i < types.Length; i++)
			{
				if (types[i].Trim() != "" && types[i].Trim().ToLower() == contentType.Trim().ToLower())
				{
					return "0";
				}
			}
			return "您上传的图片格式不正确，只允许上传" + imageType + "格式的图片！";
		}

		/// <summary>
		/// 判断文件扩展名是否为图片
		/// </summary>
		public static bool IsImageExtension(string fileName)
		{
			// Checks the name only; GetExtension keeps the leading dot.
			string ext = System.IO.Path.GetExtension(fileName.Trim()).ToLower();
			return ext == ".jpg" || ext == ".jpeg" || ext == ".gif" || ext == ".png" || ext == ".bmp";
		}

		/// <summary>
		/// 检查上传的文件内容是否为图片
		/// </summary>
		public static bool IsImageStream(System.IO.Stream stream)
		{
			try
			{
				// FromStream throws ArgumentException on non-image data. The finally block rewinds
				// the stream on either outcome, which needs a seekable stream.
				using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
				{
					return true;
				}
			}
			catch (ArgumentException)
			{
				return false;
			}
			finally
			{
				stream.Position = 0;
			}
		}

		/// <summary>
		/// 检查上传的文件能否作为图片读出，且扩展名与图片格式相符
		/// </summary>
		public static bool IsRealImage(System.Web.HttpPostedFile file)
		{
			string ext = System.IO.Path.GetExtension(file.FileName).ToUpperInvariant();
			// A file without an extension is rejected before its content is read.
			if (ext.Length == 0)
				return false;
			try
			{
				using (System.Drawing.Image img = System.Drawing.Image.FromStream(file.InputStream))
				{
					foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders())
					{
						// Accepts only when the decoder for the decoded format lists "*" plus the
						// extension, for example ".JPG" within "*.JPG;*.JPEG". If no decoder
						// matches, the method falls through to false.
						if (codec.FormatID == img.RawFormat.Guid)
							return Array.IndexOf(codec.FilenameExtension.ToUpperInvariant().Split(';'), "*" + ext) >= 0;
					}
				}
			}
			catch (ArgumentException) { }
			catch (System.Runtime.InteropServices.ExternalException) { }
			finally
			{
				file.InputStream.Position = 0;
			}
			return false;
		}

		/// <summary>
		/// 按 HR_BaseInfor 的水印设置给图片加水印
		/// </summary>
		public void ImageWater(string path)
		{
			DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * From HR_BaseInfor", "HR_BaseInfor");
			if (dv.Count == 0)
			{
				return;
			}
			DataRowView row = dv[0];
			string waterImage = null;
			path = path.Replace('\\', System.IO.Path.DirectorySeparatorChar);
			// An image watermark is used only when the type is "1" and a URL is set; otherwise
			// waterImage stays null.
			if (row["ImageWaterType"].ToString() == "1" && row["ImageWaterUrl"].ToString() != "")
			{
				waterImage = System.Configuration.ConfigurationManager.AppSettings["PhysicalAttachPath"].Trim() + ("/Images\\" + row["ImageWaterUrl"].ToString()).Replace('\\', System.IO.Path.DirectorySeparatorChar);
			}
			// Each setting is parsed, so an empty or non-numeric size, alpha or position value
			// throws. The position integer is cast straight to the enum.
			Watermark.AddWatermark(path, null, int.Parse(row["ImageWaterSize"].ToString()), row["ImageWaterFont"].ToString(), ColorTranslator.FromHtml(row["ImageWaterColor"].ToString()), float.Parse(row["ImageWaterAlpha"].ToString()), row["ImageWaterText"].ToString(), waterImage, (Watermark.WatermarkPosition)int.Parse(row["ImageWaterPosition"].ToString()));
			dv.Dispose();
		}

		/// <summary>
		/// 生成缩略图，mode 为 1 时等比缩放
		/// </summary>
		public static void GetThumbnail(string sourceFile, string thumbFile, int width, int height, int mode)
		{
			Image image = Image.FromFile(sourceFile.Replace('\\', System.IO.Path.DirectorySeparatorChar));
			int wid = width;
			int hei = height;
			// Mode 1 fits the image inside the box and keeps its ratio; other modes stretch it to
			// exactly width by height. For 800x600 into 200x200, hei = 600*200/800 = 150 and wid =
			// 200, and the second test is then false.
			if (mode == 1)
			{
				wid = image.Width;
				hei = image.Height;
				if (wid > width)
				{
					hei = hei * width / wid;
					wid = width;
				}
				if (hei > height)
				{
					wid = wid * height / hei;
					hei = height;
				}
			}
			// Math.Max keeps each side at least 1 pixel when integer division yields 0.
			Image thumb = image.GetThumbnailImage(Math.Max(wid, 1), Math.Max(hei, 1), null, IntPtr.Zero);
			// The format is read before the source is disposed, so the thumbnail is saved in the
			// source's format.
			System.Drawing.Imaging.ImageFormat format = image.RawFormat;
			image.Dispose();
			thumb.Save(thumbFile.Replace('\\', System.IO.Path.DirectorySeparatorChar), format);
			thumb.Dispose();
		}
	}
}
