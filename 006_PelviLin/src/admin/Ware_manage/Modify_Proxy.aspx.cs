/*
 * Lets an administrator edit a stored agency-type ware record and save it through the
 * `dbo.PririVik_Ware_Update` stored procedure. On the first request, `Page_Load` fills the top
 * class list and, when the query string has `WareId`, reads that `HR_WareInfor` row into the
 * panel, editor, image and class lists, then loads the owner's `HR_CompanyInfor` row into
 * `SystemPanel3`. On postback it re-registers the panel-visibility script and rebuilds the second
 * class list from the selected top class. `SaveButton1_Click` checks and stores an optional image,
 * watermarks and thumbnails it as needed, then sends every field to the procedure.
 */
using System;
using System.Configuration;
using System.Data;
using JalneMex.Web.UI.WebControls.EzListBox;
using PelviLin.PririVik_Base;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.admin.Ware_manage
{
    public partial class Modify_Proxy : AdminPage
    {
        /// <summary>
        /// Binds only rows whose `ParentID` is 0, ordered by `WareClassId`, showing `Name` with
        /// `WareClassId` as the value; clearing first keeps repeated calls from stacking duplicate
        /// items.
        /// </summary>
        private void OneClassBind(BaseListBox baselistbox)
        {
            baselistbox.Items.Clear();
            string sql = "select * from HR_WareClass  where ParentID=0 order by WareClassId ";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareClass");
            baselistbox.BindList(dv, "Name", "WareClassId");
            if (dv != null)
            {
                dv.Dispose();
            }
        }

        /// <summary>
        /// Binds the child classes of `upId` into the given list, so each level lists the children
        /// of the level above; the list is cleared before binding.
        /// </summary>
        private void TwoClassBind(BaseListBox baselistbox, int upId)
        {
            string sql = "select * from HR_WareClass  where ParentID=" + upId.ToString() + "order by WareClassId ";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareClass");
            baselistbox.Items.Clear();
            baselistbox.BindList(dv, "Name", "WareClassId");
            if (dv != null)
            {
                dv.Dispose();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers the `ShowInforManage` type for Ajax calls made from the page's script.
            Ajax.Utility.RegisterTypeForAjax(typeof(PririVik_Base.SystemAjax.ShowInforManage));
            // The client `SaveCheck` result decides whether the postback happens; returning false
            // cancels the save.
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            RegisterCheckScript(SystemPanel1, "Add_Product", "/Js/CheckFunction.js");
            // Runs on every request, so `TextBox1` always carries the allowed upload image types.
            TextBox1.Text = SystemControls.SystemService.Instance.GetUploadImageType();
            if (!Page.IsPostBack)
            {
                SystemPanel1.CreatePrimaryKeys(new string[] { "WareId" });
                OneClassBind(BaseListBox1);
                DataView dv = new DataView();
                // All record loading depends on the `WareId` query key; without it only the top
                // class list is filled.
                if (ContactKey(Request.QueryString.AllKeys, "WareId"))
                {
                    SaveButton2.Visible = true;
                    // `int.Parse` throws on a non-numeric `WareId`; once parsed, only digits reach
                    // the query.
                    int wareId = int.Parse(Request.QueryString["WareId"].ToString());
                    dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareInfor where WareId=" + wareId.ToString());
                    if (dv.Count > 0)
                    {
                        SystemPanel1.Dt = dv.Table;
                        SystemPanel1.Retrieve();
                        FCKeditor1.Value = dv[0]["Content"].ToString();
                        // `Label1` keeps the stored watermark flag, which the save compares with
                        // "1" to avoid marking the same image twice.
                        Label1.Text = dv[0]["ImageWatermark"].ToString();
                        // The second list is bound from `BigId` and the third from `MediumID`
                        // before any selection, because `SelectItemFromValue` can only pick an
                        // item that is already present.
                        TwoClassBind(BaseListBox2, int.Parse(dv[0]["BigId"].ToString()));
                        BaseListBox1.SelectItemFromValue(dv[0]["BigID"].ToString());
                        TwoClassBind(BaseListBox3, int.Parse(dv[0]["MediumID"].ToString()));
                        BaseListBox3.SelectItemFromValue(dv[0]["MediumID"].ToString());
                        BaseListBox2.SelectedValue = dv[0]["MediumID"].ToString();
                        BaseListBox3.SelectedValue = dv[0]["SmallId"].ToString();
                        // `BaseTextBox3` carries `SmallId`, and the save sends this text box, not
                        // `BaseListBox3`, as `SmallId`.
                        BaseTextBox3.Text = dv[0]["SmallId"].ToString();
                        // An empty `ImageName1` shows the placeholder picture instead of an upload
                        // path.
                        if (dv[0]["ImageName1"].ToString() != "")
                        {
                            Image1.ImageUrl = "/UploadFiles/Ware/" + dv[0]["ImageName1"].ToString();
                        }
                        else
                        {
                            Image1.ImageUrl = "/Images/nopic3.gif";
                        }
                        // The stored `WareType` text picks which client panel is shown; both
                        // branches use the key "qjp", so only one startup script is registered.
                        if (dv[0]["WareType"].ToString() == "愿做代理加盟")
                        {
                            ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Panel2Visible();</script>");
                        }
                        else
                        {
                            ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Panel1Visible();</script>");
                        }
                    }
                    BaseListBox1.Attributes["onchange"] = "javascript:return GetClass1(this);";
                    BaseListBox2.Attributes["onchange"] = "javascript:return GetClass2(this);";
                    BaseListBox3.Attributes["onchange"] = "javascript:return GetClass3(this);";
                    BaseRadioButton1.Attributes["onclick"] = "javascript:return Panel1Visible();";
                    BaseRadioButton2.Attributes["onclick"] = "javascript:return Panel2Visible();";
                    // The `UserId` from the ware row selects the company record that is shown in
                    // `SystemPanel3`.
                    string userId = dv[0]["UserId"].ToString();
                    dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyInfor where userId=" + userId, "HR_CompanyInfor");
                    SystemPanel3.Dt = dv.Table;
                    SystemPanel3.Retrieve();
                    if (dv != null)
                    {
                        dv.Dispose();
                    }
                }
            }
            else
            {
                // Each postback re-registers the panel script, so the visible panel matches
                // whichever radio button is checked.
                if (BaseRadioButton1.Checked)
                {
                    ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Panel1Visible();</script>");
                }
                else
                {
                    ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Panel2Visible();</script>");
                }
                // The posted medium value is read from the raw form before `TwoClassBind` clears
                // the list, then reselected once the list has been rebuilt.
                string postedMedium = Request.Form["BaseListBox2"];
                TwoClassBind(BaseListBox2, int.Parse(BaseListBox1.SelectedItem.Value.Trim()));
                if (postedMedium != null)
                {
                    // `int.Parse` throws on non-numeric input, and the round trip turns "007" into
                    // "7" before selection.
                    int mediumId = int.Parse(postedMedium);
                    BaseListBox2.SelectItemFromValue(mediumId.ToString());
                }
            }
        }

        /// <summary>
        /// The end date is today plus the checked period: with `BaseRadioButton6` checked, today
        /// plus 30 days. If none is checked it stays empty, and a later checked button overrides an
        /// earlier one.
        /// </summary>
        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            string fileName = "";
            string imagePath = "";
            string wareStyle = "代理";
            string endDate = "";
            string watermark = "0";
            string thumbnailPath = "";
            // The HTML is stripped from the editor text before `GetSubString` cuts it with a
            // length of 50 for the `ShortContent` value.
            string shortContent = SystemControls.SqlHelper.CommonService.Instance.GetSubString(FrontPage.NoHTML(FCKeditor1.Value), 50);
            if (BaseRadioButton4.Checked)
            {
                endDate = DateTime.Today.AddDays(10d).ToString();
            }
            if (BaseRadioButton5.Checked)
            {
                endDate = DateTime.Today.AddDays(20d).ToString();
            }
            if (BaseRadioButton6.Checked)
            {
                endDate = DateTime.Today.AddDays(30d).ToString();
            }
            if (BaseRadioButton7.Checked)
            {
                endDate = DateTime.Today.AddDays(90d).ToString();
            }
            if (BaseRadioButton8.Checked)
            {
                endDate = DateTime.Today.AddDays(180d).ToString();
            }
            // The checks run in this order: content type, then image stream, then size. Each
            // failure shows a message and returns before anything is saved. `ImageIllegal` returns
            // "0" when the type is accepted and otherwise the message to show.
            if (BaseUploadFile1.PostedFile.FileName.Trim() != "")
            {
                string illegal = ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());
                if (illegal != "0")
                {
                    RegisterMessageBox(illegal);
                    return;
                }
                if (!IsImageStream(BaseUploadFile1.PostedFile.InputStream)) { RegisterMessageBox("您上传的文件不是有效的图片！"); return; }
                int maxSize = SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize();
                if (BaseUploadFile1.PostedFile.ContentLength > maxSize)
                {
                    RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize().ToString() + "字节大小的图片！");
                    return;
                }
                // The stored name from `SaveFileUseVirtualName` is used for both the full image
                // under UploadFiles\Ware and the thumbnail under UploadFiles\WareCut.
                string attachPath = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim();
                BaseUploadFile1.FilePath = attachPath + "/UploadFiles\\Ware\\";
                fileName = BaseUploadFile1.SaveFileUseVirtualName();
                imagePath = attachPath + "/UploadFiles\\Ware\\" + fileName;
                thumbnailPath = attachPath + "/UploadFiles\\WareCut\\" + fileName;
            }
            // Without a `WareId` query key, nothing is written to the database.
            if (ContactKey(Request.QueryString.AllKeys, "WareId"))
            {
                // Label1 holds the stored watermark flag. Without a new upload, an existing image
                // that is not yet watermarked gets the mark and a new 100x100 thumbnail. Otherwise
                // only a newly uploaded file is marked.
                if (BaseCheckBox1.Checked)
                {
                    // The flag is sent as "1" whenever the box is checked, even when no image is
                    // processed on this save.
                    watermark = "1";
                    if (fileName == "" && Label1.Text != "1" && BaseLabel2.Text.Trim() != "")
                    {
                        imagePath = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\" + BaseLabel2.Text.Trim();
                        thumbnailPath = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\WareCut\\" + BaseLabel2.Text.Trim();
                        ImageWater(imagePath);
                        FrontPage.GetThumbnail(imagePath, thumbnailPath, 100, 100, 1);
                    }
                    else if (fileName != "")
                    {
                        ImageWater(imagePath);
                        FrontPage.GetThumbnail(imagePath, thumbnailPath, 100, 100, 1);
                    }
                }
                // With no new upload, the existing name from `BaseLabel2` is kept so that
                // `ImageName1` is not blanked.
                if (fileName == "")
                {
                    fileName = BaseLabel2.Text.Trim();
                }
                string wareId = Request.QueryString["WareId"].ToString();
                // Name/value pairs for the procedure. `WareStyle`, `Price` and `MyClassId` are
                // fixed values, and `Model`, `Units`, `SmallOrderNum`, `GoodsTotal` and
                // `SendPeriod` are sent empty.
                string[][] parameters = new string[][]
                {
                    new string[] { "WareId", wareId },
                    new string[] { "WareType", BaseRadioButtonGroup1.ControlText.ToString() },
                    new string[] { "WareTitle", BaseTextBox1.Text.Trim() },
                    new string[] { "WareKey", BaseTextBox2.Text.Trim() },
                    new string[] { "WareStyle", wareStyle },
                    new string[] { "BigId", BaseListBox1.SelectedItem.Value.ToString() },
                    new string[] { "MediumId", BaseListBox2.SelectedItem.Value.ToString() },
                    new string[] { "SmallId", BaseTextBox3.Text.Trim() },
                    new string[] { "Brand", BaseTextBox15.Text.Trim() },
                    new string[] { "Model", "" },
                    new string[] { "Content", FCKeditor1.Value },
                    new string[] { "ImageName1", fileName },
                    new string[] { "ImageWatermark", watermark },
                    new string[] { "Units", "" },
                    new string[] { "Price", "价格面议" },
                    new string[] { "SmallOrderNum", "" },
                    new string[] { "GoodsTotal", "" },
                    new string[] { "EndDate", endDate },
                    new string[] { "UserPeriod", BaseRadioButtonGroup2.ControlText.ToString() },
                    new string[] { "ProxyBaseMoney", BaseTextBox16.Text.Trim() },
                    new string[] { "ProxyMustMoney", BaseTextBox17.Text.Trim() },
                    new string[] { "ProxyJoinMoney", BaseTextBox18.Text.Trim() },
                    new string[] { "BuyNum", BaseTextBox7.Text.Trim() },
                    new string[] { "BuyPacking", BaseTextBox8.Text.Trim() },
                    new string[] { "BuyPriceRemark", BaseTextBox9.Text.Trim() },
                    new string[] { "BuySpecification", BaseTextBox10.Text.Trim() },
                    new string[] { "MyClassId", "0" },
                    new string[] { "SendPeriod", "" },
                    new string[] { "ShortContent", shortContent }
                };
                // A result of -1 is treated as failure; any other result shows the message and
                // closes the window.
                if (ExecuteProcedure("dbo.PririVik_Ware_Update", parameters) != -1)
                {
                    ClientScript.RegisterStartupScript(GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
                }
                else
                {
                    RegisterMessageBox("修改失败请重新提交");
                }
            }
        }

        /// <summary>
        /// Only closes the window. The button is made visible only when a `WareId` was present on
        /// the first load.
        /// </summary>
        protected void SaveButton2_Click(object sender, EventArgs e)
        {
            ClientScript.RegisterStartupScript(GetType(), "", " <script>window.close();window.opener=null; </script>");
        }
    }
}
