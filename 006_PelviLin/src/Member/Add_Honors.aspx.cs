/*
 * Lets a signed-in member add or edit one honor record, with an optional image, in
 * HR_CompanyHonors. On first load, Page_Load either fills the panel from the row named by the
 * HonorId query key and owned by the session user, or, for a new record, disables saving when
 * RightCheck returns 0. SaveButton1_Click rejects input flagged by PromiteSql and validates and
 * stores any uploaded image. It then either updates the owned row or inserts a new row with the
 * next HonorId and a State read from HR_OperateInfor. In both methods, the presence of the HonorId
 * query key alone chooses between the edit path and the add path.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SystemControls;
using SystemControls.SqlHelper;
using Quatalin.SystemManage.SqlHelper;
using Ajax;
using PelviLin.HRb2b_Base.SystemAjax;
using PelviLin.HRb2b_Base;
using PelviLin.Member;

namespace PelviLin.Member
{
    public class Add_Honors : PelviLin.PririVik_Base.MemberPage
    {
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox8;
        protected JalneMex.Web.UI.WebControls.EzUploadFile.BaseUploadFile BaseUploadFile1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Image Image1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected System.Web.UI.WebControls.TextBox TextBox1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers ShowInforManage so client script on this page can call it through the Ajax
            // library.
            Ajax.Utility.RegisterTypeForAjax(typeof(PelviLin.PririVik_Base.SystemAjax.ShowInforManage));
            // Returning false from SaveCheck in the browser stops the postback, so the server
            // handler runs only after the client check passes.
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            RegisterCheckScript(SystemPanel1, "CompanyHonor", "../js/CheckFunction.js");
            //允许上传的图片格式
            TextBox1.Text = SystemService.Instance.GetUploadImageType();
            // Loading runs only on the first request; on a postback the controls keep what was
            // posted.
            if (Page.IsPostBack == false)
            {
                SystemPanel1.CreatePrimaryKeys("HonorId");
                //判断是加载编辑表格还是添加表单
                if (ContactKey(Request.QueryString.AllKeys, "HonorId"))
                {
                    // int.Parse throws a FormatException on a non-numeric HonorId such as "12a",
                    // so only a number reaches the SQL text; single quotes in the session UserId
                    // are doubled before it is quoted.
                    int intId = int.Parse(Request.QueryString["HonorId"].ToString());
                    DataView dvwNews = DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyHonors where HonorId=" + intId.ToString() + " and UserId='" + Session["FrontUserId"].ToString().Replace("'", "''") + "'");
                    // When no row matches (an unknown id or another member's record), the form
                    // stays empty and the save button stays enabled, because RightCheck is not
                    // called on this path.
                    if (dvwNews.Count > 0)
                    {
                        SystemPanel1.Dt = dvwNews.Table;
                        SystemPanel1.Retrieve();
                        // DBNull.ToString() gives "", so a null HonorImageName also shows the
                        // placeholder picture.
                        if (dvwNews[0]["HonorImageName"].ToString() != "")
                        {
                            Image1.ImageUrl = "../UploadFiles/Company/" + dvwNews[0]["HonorImageName"].ToString();
                        }
                        else
                        {
                            Image1.ImageUrl = "/Images/nopic3.gif";
                        }

                    }
                }
                else
                {
                    // Only a new record is gated: a result of 0 from RightCheck for "Credit" on
                    // HR_CompanyHonors disables saving.
                    if (RightCheck("Credit", "HR_CompanyHonors") == 0)
                    {
                        SaveButton1.Enabled = false;
                    }
                }
            }
        }
        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // A true result means the panel's input was flagged, and nothing is saved or uploaded.
            bool flg = CommonService.Instance.PromiteSql(SystemPanel1);
            if (flg)
            {
                RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
            }
            else
            {
                // drNew holds the panel's values; the upload step below may set HonorImageName on
                // it before the add path uses it.
                DataRow drNew = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
                string strFileName = string.Empty;

                // With no file chosen, FileName is empty and the image column keeps whatever the
                // panel supplies.
                if (BaseUploadFile1.PostedFile.FileName.Trim() != "")
                {
                    // The browser-sent content type is checked first, and the type mapped from the
                    // file name's extension only if that passes ("0"), so both must pass; any
                    // other return value is shown as the message.
                    string strErrCode = ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());
                    if (strErrCode == "0")
                    {
                        strErrCode = ImageIllegal(MimeMapping.GetMimeMapping(BaseUploadFile1.PostedFile.FileName.Trim()));
                    }

                    if (strErrCode != "0")
                    {
                        RegisterMessageBox(strErrCode);
                        return;
                    }

                    //检查上传文件大小是否合法
                    if (BaseUploadFile1.PostedFile.ContentLength > CommonService.Instance.GetUploadImageSize())
                    {
                        // The test is strictly greater than: with a limit of 204800, a file of
                        // exactly 204800 bytes passes and one of 204801 is rejected.
                        RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + CommonService.Instance.GetUploadImageSize().ToString() + "字节大小的图片！");
                        return;
                    }

                    // Files go under PhysicalAttachPath plus UploadFiles\Company\, while Page_Load
                    // shows them from ../UploadFiles/Company/, so the two paths must stay in step.
                    BaseUploadFile1.FilePath = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Company\\";
                    // The name returned here, not the user's file name, is what HonorImageName
                    // stores.
                    strFileName = BaseUploadFile1.SaveFileUseVirtualName();

                    drNew["HonorImageName"] = strFileName;
                }
                //编辑是Uodate添加是Insert
                if (ContactKey(Request.QueryString.AllKeys, "HonorId"))
                {
                    // The query string is read again on postback, and the row must still belong to
                    // the session user; otherwise the method returns without saving or showing a
                    // message.
                    int intId = int.Parse(Request.QueryString["HonorId"].ToString());
                    if (DataSqlHelper.Instance.ExecuteDataView("select HonorId from HR_CompanyHonors where HonorId=" + intId.ToString() + " and UserId='" + Session["FrontUserId"].ToString().Replace("'", "''") + "'").Count == 0)
                    {
                        return;
                    }
                    // The edit path builds its own row instead of reusing drNew, so the uploaded
                    // image name is copied onto it again below.
                    DataRow dr = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
                    DataRow oldDr = JalneMex.Web.Service.WebDataService.CreateOldDr(SystemPanel1);

                    if (BaseUploadFile1.PostedFile.FileName.Trim() != "")
                    {
                        dr["HonorImageName"] = strFileName;
                    }
                    SystemPanel1.UpdateDataNoCheck(dr, oldDr);

                    // On success, an alert is shown and the browser window is closed.
                    ClientScript.RegisterStartupScript(
                                       GetType(),
                                       "",
                                       " <script>alert('修改成功');window.close();window.opener=null; </script>");

                }
                else
                {

                    // The first row's ProductJob decides State: "0" gives 1, any other value gives
                    // 3, and an empty table also gives 1.
                    DataView dv = DataSqlHelper.Instance.ExecuteDataView("select ProductJob from HR_OperateInfor", "HR_OperateInfor");
                    if (dv.Count > 0)
                    {
                        if (dv[0][0].ToString() == "0")
                        {
                            drNew["State"] = 1;
                        }
                        else
                        {
                            drNew["State"] = 3;
                        }
                    }
                    else
                    {
                        drNew["State"] = 1;
                    }

                    // The new id is the current maximum plus one; a maximum of 41 gives 42.
                    int result = DataSqlHelper.Instance.GetMaxNo("HonorId", SystemPanel1.TableName) + 1;
                    drNew["HonorId"] = result;
                    // UserId always comes from the session, never from the form.
                    drNew["UserId"] = Session["FrontUserId"].ToString();

                    SystemPanel1.SaveDataUseMaxNo(drNew, "HonorId");

                    // State 1 redirects with the awaiting-review message and State 3 with plain
                    // success; both use the SaveHonor target.
                    if (drNew["State"].ToString() == "1")
                    {
                        NavigateManage.Instance.RedirectionS("已经提交成功，正在等待审核！", "SaveHonor", Response);
                    }
                    else
                    {
                        NavigateManage.Instance.RedirectionS("已经提交成功！", "SaveHonor", Response);
                    }
                }
            }   
        }
    }
}
