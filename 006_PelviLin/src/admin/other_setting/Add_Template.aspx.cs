/*
 * Handles an admin form that adds or edits one HR_Template row and its optional picture. A
 * TemplateId in the query string switches the page to edit mode. In that mode the first load fills
 * the panel from the database, and a save updates the row. Without a TemplateId, a save inserts a
 * new row whose id is the current maximum plus one. Both paths go through SystemPanel1, which
 * builds the new and old DataRows from the form fields. An uploaded image must pass a type check,
 * a content check and a size check before it is saved.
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
using JalneMex.Web.Service;
using JalneMex.Web.UI.WebControls;
using JalneMex.Service;
using SystemControls;
using SystemControls.SqlHelper;
using Quatalin.SystemManage.SqlHelper;
using PelviLin.HRb2b_Base;

namespace PelviLin.admin.other_setting
{
    public class Add_Template : PelviLin.PririVik_Base.AdminPage
    {
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
        protected JalneMex.Web.UI.WebControls.EzUploadFile.BaseUploadFile BaseUploadFile1;
        protected HtmlForm form1;
        protected System.Web.UI.WebControls.Image Image1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton2;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected TextBox TextBox1;

        /// <summary>
        /// Runs on every request. It wires the client check, shows the allowed image types and
        /// checks rights. On the first request only, it also loads the existing row in edit mode.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The button submits only when the client-side SaveCheck function returns true.
            this.SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            base.RegisterCheckScript(this.SystemPanel1, "Add_Template", "/js/CheckFunction.js");
            this.TextBox1.Text = SystemService.Instance.GetUploadImageType();

            // In edit mode, rights are checked against the URL without its query string, so any
            // TemplateId value maps to the same permission entry. In add mode, the full URL is
            // checked.
            if (this.ContactKey(this.Request.QueryString.AllKeys, "TemplateId"))
            {
                if (this.CheckRights(this.Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
                {
                    // Response.Redirect(string) ends the response, so a user without rights never
                    // reaches the loading code below.
                    Response.Redirect("/Error/Error.aspx?ErrorId=1");
                }
            }
            else
            {
                if (this.CheckRights(this.Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
                {
                    Response.Redirect("/Error/Error.aspx?ErrorId=1");
                }
            }
            if (!this.IsPostBack)
            {
                //是否添加 修改变化
                this.SystemPanel1.CreatePrimaryKeys(new string[] { "TemplateId" });
                DataView dv = new DataView();
                if (this.ContactKey(this.Request.QueryString.AllKeys, "TemplateId"))
                {
                    // The return-to-list button is only shown in edit mode, matching the check in
                    // SaveButton2_Click.
                    this.SaveButton2.Visible = true;

                    // int.Parse throws FormatException if TemplateId is not a whole number, so
                    // only digits reach the query text.
                    int id = int.Parse(this.Request.QueryString["TemplateId"].ToString());
                    dv = DataSqlHelper.Instance.ExecuteDataView(
                        "select * from HR_Template"
                        + " where TemplateId=" + id.ToString());
                    // If no row has that id, the form stays empty and the image keeps its default
                    // URL.
                    if (dv.Count > 0)
                    {
                        this.SystemPanel1.Dt = dv.Table;
                        this.SystemPanel1.Retrieve();
                        // Only the file name is stored in TemplateImage, so the display URL is
                        // rebuilt from the fixed folder. For example, "a1.jpg" becomes
                        // "/UploadFiles/template/Images/a1.jpg".
                        this.Image1.ImageUrl = "/UploadFiles/template/Images/" + dv[0]["TemplateImage"].ToString();
                    }
                }
                if (dv != null)
                {
                    dv.Dispose();
                }
            }
        }

        /// <summary>
        /// Validates the input, saves any uploaded image, and then either updates or inserts. Each
        /// failed check shows a message box and returns before anything is written.
        /// </summary>
        protected void SaveButton1_Click(object sender, EventArgs e)
        {

            // PromiteSql returning true means the panel input was rejected, and nothing is saved.
            if (CommonService.Instance.PromiteSql(this.SystemPanel1))
            {
                base.RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
                return;
            }

            DataRow drNew = WebDataService.CreateNewDr(this.SystemPanel1);
            string ImageName = string.Empty;

            // An empty file name means no file was chosen. In that case the image checks are
            // skipped and TemplateImage is left as the panel supplies it.
            if (this.BaseUploadFile1.PostedFile.FileName.Trim() != "")
            {
                string msg = this.ImageIllegal(this.BaseUploadFile1.PostedFile.ContentType.ToString());
                // ImageIllegal returns "0" when the content type is allowed. Any other value is
                // the message to show.
                if (msg != "0")
                {
                    base.RegisterMessageBox(msg);
                    return;
                }
                else if (!IsRealImage(this.BaseUploadFile1.PostedFile))
                {
                    base.RegisterMessageBox("您上传的文件不是有效的图片！");
                    return;
                }
                else if (this.BaseUploadFile1.PostedFile.ContentLength > CommonService.Instance.GetUploadImageSize())
                {
                    base.RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + CommonService.Instance.GetUploadImageSize().ToString() + "字节大小的图片！");
                    return;
                }

                // The target folder is the configured physical root plus the template image
                // folder. SaveFileUseVirtualName returns the name under which the file was stored.
                BaseUploadFile1.FilePath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles/template\\Images\\";
                ImageName = this.BaseUploadFile1.SaveFileUseVirtualName();
                drNew["TemplateImage"] = ImageName;
            }

            if (this.ContactKey(this.Request.QueryString.AllKeys, "TemplateId"))
            {
                // Edit mode builds fresh new and old rows from the panel. drNew is not used on
                // this path, so the image name must be copied into newdr again.
                DataRow newdr = WebDataService.CreateNewDr(this.SystemPanel1);
                DataRow oldrd = WebDataService.CreateOldDr(this.SystemPanel1);
                if (this.BaseUploadFile1.PostedFile.FileName.Trim() != "")
                {
                    newdr["TemplateImage"] = ImageName;
                }


                this.SystemPanel1.UpdateDataNoCheck(newdr, oldrd);
                // After an update, the browser shows a confirmation and closes the window instead
                // of staying on the form.
                base.ClientScript.RegisterStartupScript(this.GetType(), "",
                    " <script>alert('修改成功');window.close();"
                    + "window.opener=null; </script>");
     
            }
            else
            {
                // The new id is the current maximum TemplateId plus one. For example, with a
                // maximum of 7, the new row gets 8. An empty table gives 1, if GetMaxNo returns 0
                // for no rows.
                int indexID = DataSqlHelper.Instance.GetMaxNo("TemplateId",
                this.SystemPanel1.TableName) + 1;
                drNew["TemplateId"] = indexID;
                this.SystemPanel1.SaveDataUseMaxNo(drNew, "TemplateId");
                base.RegisterMessageBox("提交成功");
            }
        }
        /// <summary>
        /// Goes back to the template list, but only in edit mode. In add mode the click does
        /// nothing.
        /// </summary>
        protected void SaveButton2_Click(object sender, EventArgs e)
        {
            if (this.ContactKey(this.Request.QueryString.AllKeys, "TemplateId"))
            {
                Response.Redirect("Template_Manage.aspx");
            }
        }
    }
}
