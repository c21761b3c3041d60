/*
 * Admin form that adds a brand-show record or, when the query string carries CompanyId, edits that
 * record along with an uploaded company image. Page_Load fills the form once, either from the
 * existing row through the SystemPanel or with the next ClassSort value for a new row.
 * SaveButton1_Click validates any chosen file and stores it, then either updates the existing row
 * or inserts a row with the next CompanyId. The presence of CompanyId in the query string selects
 * edit or add mode in every handler.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using PelviLin.PririVik_Base;
using System.Drawing;

using Quatalin.SystemManage.SqlHelper;
using Quatalin.SystemManage.Controls;

namespace PelviLin.admin.other_setting
{	
	public class Add_BrandShow : PelviLin.PririVik_Base.AdminPage
	{
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
		protected JalneMex.Web.UI.WebControls.EzUploadFile.BaseUploadFile BaseUploadFile1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.WebControls.Image Image1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton2;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
		protected System.Web.UI.WebControls.TextBox TextBox1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Rights are looked up with the URL path only, so the CompanyId query string does not
            // affect the check.
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            // The value returned by the client-side SaveCheck decides whether the save postback
            // happens; false cancels it.
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";


            // Set on every request, postbacks included, to the allowed image types from system
            // settings.
            TextBox1.Text = SystemControls.SystemService.Instance.GetUploadImageType();//传送允许上传的文件类型
            if (!Page.IsPostBack)
            {              
                SystemPanel1.CreatePrimaryKeys("CompanyId");
                System.Data.DataView myDv = new System.Data.DataView(); //内存表
                if (ContactKey(Request.QueryString.AllKeys, "CompanyId"))//如果是修改
                {
                    //显示又修改按钮
                    SaveButton2.Visible = true;
                    // A CompanyId that is not a whole number makes int.Parse throw here.
                    int CompanyId = int.Parse(Request.QueryString["CompanyId"].ToString());
                    myDv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_BrandShow where CompanyId=" + CompanyId.ToString());
                    if (myDv.Count > 0)
                    {
                        //给面板指定查询的记录
                        SystemPanel1.Dt = myDv.Table;
                        // Retrieve fills the panel's controls from the found row; with no matching
                        // row the form stays empty and only the extra button appears.
                        SystemPanel1.Retrieve();
                        //显示图片
                        Image1.ImageUrl = "/UploadFiles/CompanyImages/" + myDv[0]["ImageName"].ToString();
                    }
                }
                else
                {
                    //否则新增加，读取排序默认值
                    //为面板的排序编号赋值
                    myDv = DataSqlHelper.Instance.ExecuteDataView("select isnull(Max(ClassSort),0) + 1 as max1 from HR_BrandShow ", "HR_BrandShow");
                    // For a new row the label shows the next ClassSort, for example 1 when the
                    // table is empty.
                    BaseLabel3.Text = myDv[0]["max1"].ToString();
                }
                if (myDv != null)
                {
                    myDv.Dispose();
                }
            }
		}


		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
            //检查敏感字符
            if (SystemControls.SqlHelper.CommonService.Instance.PromiteSql(SystemPanel1))
                RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
            else
            {

                System.Data.DataRow myDr = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
                string virtualName = string.Empty ;

                //上传图片
                if (BaseUploadFile1.PostedFile.FileName.Trim() != "")
                {
                    //检查下图片的合法性

                    string ErrorInfo = ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());
                    // ImageIllegal returns the string "0" for an accepted content type and an
                    // error message otherwise.
                    if (ErrorInfo != "0")	//如果信息不为"0"则不合法
                    {
                        RegisterMessageBox(ErrorInfo);
                        return;
                    }
                    // Even with an accepted content type, the posted file must also pass
                    // IsRealImage before its size is compared.
                    if (!IsRealImage(BaseUploadFile1.PostedFile))
                    {
                        RegisterMessageBox("您上传的文件不是有效的图片！");
                        return;
                    }
                    //检查大小
                    if (BaseUploadFile1.PostedFile.ContentLength > SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize())
                    {
                        // The size limit is in bytes and is compared against the posted
                        // ContentLength.
                        RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize().ToString() + "字节大小的图片！");
                        return;
                    }
                    // The file is written only after every check passes; SaveFileUseVirtualName
                    // returns the stored name, which goes into the ImageName column.
                    BaseUploadFile1.FilePath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + @"/UploadFiles/CompanyImages\";
                    virtualName = BaseUploadFile1.SaveFileUseVirtualName();
                    myDr["ImageName"] = virtualName ;

                }

                // In edit mode the row is updated from the panel's old and new values and the
                // method returns early, so the insert path below never runs for an existing
                // record.
                if (ContactKey(Request.QueryString.AllKeys, "CompanyId"))//修改,需要对图片特殊处理
                {

                    System.Data.DataRow myNewDr = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
                    System.Data.DataRow myOldDr = JalneMex.Web.Service.WebDataService.CreateOldDr(SystemPanel1);

                    //如果图片为修改，则修改新纪录的图片
                    if (BaseUploadFile1.PostedFile.FileName.Trim() != "")
                    {
                        // ImageName is set on the new row only when a file was actually sent.
                        myNewDr["ImageName"] = virtualName;
                    }

                    SystemPanel1.UpdateDataNoCheck(myNewDr, myOldDr);

                    //注册修改成功的 客户端脚本
                    Page.ClientScript.RegisterStartupScript(GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");

                    return;

                }


                //新增，设置新加入记录的编号（获得最大的编号并加1）
                int myMaxNo = DataSqlHelper.Instance.GetMaxNo("CompanyId", SystemPanel1.TableName) + 1;
                // A new row gets the current maximum CompanyId plus one.
                myDr["CompanyId"] = myMaxNo;

                //用修改过的数据保存
                SystemPanel1.SaveDataUseMaxNo(myDr, "CompanyId");
                RegisterMessageBox("提交成功");

            }

		}

		protected void SaveButton2_Click(object sender, System.EventArgs e)
		{
			// SaveButton2 is shown only in edit mode, and the redirect back to the list also
			// requires CompanyId in the query string.
			if(ContactKey(Request.QueryString.AllKeys,"CompanyId"))//如果是修改
			{
                Response.Redirect("Manage_BrandShow.aspx");
			}
		}
	}
}
