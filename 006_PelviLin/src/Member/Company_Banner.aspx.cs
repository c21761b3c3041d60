/*
 * Lets the signed-in member upload, show and remove a single company image whose file name is
 * stored in HR_CompanyInfor.SignImageName, keyed by the FrontUserId session value. Page_Load reads
 * the stored name on every request and points Image1 at it. The upload handler checks type and
 * size, saves the file under the PhysicalAttachPath folder and writes the generated name back. The
 * delete handler removes both the file and the stored name. Every method assumes the session
 * already holds FrontUserId.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using SystemControls;
using SystemControls.SqlHelper;
using Quatalin.SystemManage.SqlHelper;
using System.IO;

namespace PelviLin.Member
{
    public partial class Company_Banner : PelviLin.PririVik_Base.MemberPage
    {
        protected void EzBaseButton2_Click(object sender, EventArgs e)
        {
            // If no file was chosen, the click does nothing.
            if (BaseUploadFile1.PostedFile.FileName.Trim() != "")
            {
                // ImageIllegal returns "0" for an accepted type. The browser-reported content type
                // is checked first, and only if it passes is the type mapped from the file
                // extension checked, so both must pass.
                string strMsg = this.ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());
                if (strMsg == "0")
                {
                    strMsg = this.ImageIllegal(MimeMapping.GetMimeMapping(BaseUploadFile1.PostedFile.FileName.Trim()));
                }
                if (strMsg != "0")
                {
                    RegisterMessageBox(strMsg);
                }
                else
                {
                    // The limit is in bytes, and the same value appears in the message.
                    if (BaseUploadFile1.PostedFile.ContentLength > CommonService.Instance.GetUploadImageSize())
                    {
                        RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + CommonService.Instance.GetUploadImageSize().ToString() + "字节大小的图片！");
                    }
                    else
                    {

                        string str = string.Empty;
                        BaseUploadFile1.FilePath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + @"/UploadFiles\Company\";
                        // The generated file name this returns is what gets stored in the row and
                        // used to build the image URL.
                        str = BaseUploadFile1.SaveFileUseVirtualName();

                        string sqlcmd = "update HR_CompanyInfor set SignImageName='" + str.Replace("'", "''") + "' where userId=" + this.Session["FrontUserId"].ToString();
                        DataSqlHelper.Instance.ExecuteNonQuery(sqlcmd);


                        Image1.ImageUrl = @"/UploadFiles\Company\" + str;

                    }
                }
            }
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select SignImageName from HR_CompanyInfor where userId=" + this.Session["FrontUserId"].ToString(), "HR_CompanyInfor");
            if (dv.Count > 0)
            {
                string s1 = MyConvert.Instance.ToString(dv[0][0]);
                if (s1 != "")
                {
                    // The file is deleted before the row is cleared, so if the delete throws, the
                    // stored name stays.
                    System.IO.File.Delete(System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + @"/UploadFiles\Company\" + s1);
                    string sqlcmd = "update HR_CompanyInfor set SignImageName='' where userId=" + this.Session["FrontUserId"].ToString();
                    DataSqlHelper.Instance.ExecuteNonQuery(sqlcmd);
                    Image1.ImageUrl = "../images/nopic3.gif";
                }
            }
            if (dv != null)
            {
                dv.Dispose();
            }
        }

        /// <summary>
        /// On a postback this runs before the click handlers, and they then overwrite the Image1
        /// URL set here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select SignImageName from HR_CompanyInfor where userId=" + this.Session["FrontUserId"].ToString(), "HR_CompanyInfor");
            if (dv.Count > 0)
            {
                string s1 = MyConvert.Instance.ToString(dv[0][0]);
                if (s1 != "")
                {
                    Image1.ImageUrl = @"/UploadFiles\Company\" + s1;
                }
            }
            // Shows the list of allowed image types next to the upload control.
            TextBox1.Text = SystemService.Instance.GetUploadImageType();

            if (dv != null)
            {
                dv.Dispose();
            }
        }
    }
}
