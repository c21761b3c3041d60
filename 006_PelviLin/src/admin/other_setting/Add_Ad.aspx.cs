/*
 * Adds or edits one ad record through SystemPanel1, with optional image upload and an end date.
 * Page_Load checks rights, wires browser scripts and fills the lists. On first load it binds the
 * ad classes, and with an Id query value it also loads that record into the controls. On postbacks
 * it rebuilds the position list so the posted choice can be selected again. SaveButton1_Click
 * checks and stores any uploaded image, then updates the record when an Id is in the query and
 * inserts a new one when it is not.
 */
namespace PelviLin.admin.other_setting
{
    using JalneMex.Web.Service;
    using JalneMex.Web.UI.WebControls.EzDropDownList;
    using JalneMex.Web.UI.WebControls.EzLabel;
    using JalneMex.Web.UI.WebControls.EzListBox;
    using JalneMex.Web.UI.WebControls.EzRadioButton;
    using JalneMex.Web.UI.WebControls.EzTextBox;
    using JalneMex.Web.UI.WebControls.EzUploadFile;
    using PelviLin.HRb2b_Base;
    using PelviLin.HRb2b_Base.SystemAjax;
    using SystemControls;
    using SystemControls.SqlHelper;
    using Quatalin.SystemManage.Controls;
    using Quatalin.SystemManage.SqlHelper;
    using System;
    using System.Configuration;
    using System.Data;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Add_Ad : PelviLin.PririVik_Base.AdminPage
    {
        protected BaseDropDownList BaseDropDownList1;
        protected BaseDropDownList BaseDropDownList2;
        protected BaseLabel BaseLabel1;
        protected BaseLabel BaseLabel2;
        protected BaseLabel BaseLabel3;
        protected BaseListBox BaseListBox1;
        protected BaseListBox BaseListBox2;
        protected BaseListBox BaseListBox3;
        protected BaseRadioButton BaseRadioButton1;
        protected BaseRadioButton BaseRadioButton10;
        protected BaseRadioButton BaseRadioButton2;
        protected BaseRadioButton BaseRadioButton3;
        protected BaseRadioButton BaseRadioButton4;
        protected BaseRadioButton BaseRadioButton5;
        protected BaseRadioButton BaseRadioButton8;
        protected BaseRadioButton BaseRadioButton9;
        protected BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected BaseRadioButtonGroup BaseRadioButtonGroup2;
        protected BaseRadioButtonGroup BaseRadioButtonGroup4;
        protected BaseTextBox BaseTextBox1;
        protected BaseTextBox BaseTextBox10;
        protected BaseTextBox BaseTextBox11;
        protected BaseTextBox BaseTextBox2;
        protected BaseTextBox BaseTextBox3;
        protected BaseTextBox BaseTextBox4;
        protected BaseTextBox BaseTextBox5;
        protected BaseTextBox BaseTextBox6;
        protected BaseTextBox BaseTextBox7;
        protected BaseTextBox BaseTextBox8;
        protected BaseTextBox BaseTextBox9;
        protected BaseUploadFile BaseUploadFile1;
        protected HtmlForm form1;
        protected Image Image1;
        protected SaveButton SaveButton1;
        protected SystemPanel SystemPanel1;
        protected TextBox TextBox1;

        /// <summary>
        /// Fills a drop-down with every row of HR_AdClass in ClassSort order. A non-empty find adds
        /// a blank first item; the only call here passes "", so that list has no blank entry.
        /// </summary>
        private void BindClass(BaseDropDownList dropDown, string find)
        {
            DataView dataView = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AdClass order by ClassSort ", "HR_AdClass");
            if (find != "")
            {
                dropDown.BindList(dataView, "name", "id", new ListItem("", ""));
            }
            else
            {
                dropDown.BindList(dataView, "name", "id");
            }
            if (dataView != null)
            {
                dataView.Dispose();
            }
        }

        private void BindClass1(BaseDropDownList dropDown, int upId)
        {
            // Lists the positions of one ad class, newest PositionID first. upId is an int, so the
            // SQL only ever receives digits.
            DataView dataView = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AdPosition where AdClassID=" + upId.ToString() + " order by PositionID desc", "HR_AdPosition");
            dropDown.BindList(dataView, "AdPosition", "PositionID");
            if (dataView != null)
            {
                dataView.Dispose();
            }
        }

        private void OneClassBind(BaseListBox baselistbox)
        {
            // Clearing first matters because Page_Load calls this on every request, postbacks
            // included, and would otherwise add the top-level rows again each time.
            baselistbox.Items.Clear();
            string strSQL = "select * from HR_WareClass  where ParentID=0 order by WareClassId ";
            DataView dataView = DataSqlHelper.Instance.ExecuteDataView(strSQL, "HR_WareClass");
            baselistbox.BindList(dataView, "Name", "WareClassId");
            if (dataView != null)
            {
                dataView.Dispose();
            }
        }

        /// <summary>
        /// The order matters here: scripts and lists are set up first, then the rights check, then
        /// the first-load or postback branch.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers these types so the client scripts named below can call them through Ajax.
            Ajax.Utility.RegisterTypeForAjax(typeof(PelviLin.PririVik_Base.SystemAjax.ShowInforManage));
            Ajax.Utility.RegisterTypeForAjax(typeof(BillManageM));
            this.SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            base.RegisterCheckScript(this.SystemPanel1, "Add_Ad", "/js/CheckFunction.js");
            this.BaseDropDownList1.Attributes["onchange"] = "javascript:return CreateOptions(this);";
            this.BaseDropDownList2.Attributes["onchange"] = "javascript:return GetSize(this);";
            this.TextBox1.Text = SystemService.Instance.GetUploadImageType();
            this.OneClassBind(this.BaseListBox1);
            // The session must already hold SysUserId. A result of 0 sends the user to the error
            // page; the usual Response.Redirect overload ends the request at that point.
            if (base.CheckRights(this.Session["SysUserId"].ToString(), base.Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                base.Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!base.Page.IsPostBack)
            {
                SystemPanel panel = this.SystemPanel1;
                panel.CreatePrimaryKeys(new string[] { "Id" });
                this.BindClass(this.BaseDropDownList1, "");
                // Placeholder with value "0", shown until CreateOptions fills the position list in
                // the browser after a class is chosen.
                this.BaseDropDownList2.Items.Add(new ListItem("", "0"));
                this.BaseListBox1.Attributes["onchange"] = "javascript:return GetClass1(this);";
                this.BaseListBox2.Attributes["onchange"] = "javascript:return GetClass2(this);";
                this.BaseListBox3.Attributes["onchange"] = "javascript:return GetClass3(this);";
                DataView dataView = new DataView();
                if (base.ContactKey(base.Request.QueryString.AllKeys, "Id"))
                {
                    // int.Parse throws if Id is not a number, so only a numeric Id reaches the
                    // query.
                    int upId = int.Parse(base.Request.QueryString["Id"].ToString());
                    dataView = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AdManage where Id=" + upId.ToString());
                    if (dataView.Count > 0)
                    {
                        // Handing the row to the panel lets Retrieve fill the bound controls, and
                        // it supplies the old values that CreateOldDr later uses on save.
                        this.SystemPanel1.Dt = dataView.Table;
                        this.SystemPanel1.Retrieve();
                        if (dataView[0]["ImageURL"].ToString() != "")
                        {
                            this.Image1.ImageUrl = dataView[0]["ImageURL"].ToString();
                        }
                        // The position list is built from the record's class before the stored
                        // PositionID is selected; selecting first would find no matching item.
                        this.BindClass1(this.BaseDropDownList2, int.Parse(dataView[0]["AdClassID"].ToString()));
                        this.BaseDropDownList2.SelectItemFromValue(dataView[0]["PositionID"].ToString());
                        // Lists 2 and 3 are only filled when the stored big and medium IDs are
                        // present, each from the children of that ID.
                        if (dataView[0]["BigId"].ToString() != "")
                        {
                            this.TwoClassBind(this.BaseListBox2, int.Parse(dataView[0]["BigId"].ToString()));
                            this.BaseListBox2.SelectItemFromValue(dataView[0]["BigID"].ToString());
                        }
                        if (dataView[0]["MediumID"].ToString() != "")
                        {
                            this.TwoClassBind(this.BaseListBox3, int.Parse(dataView[0]["MediumID"].ToString()));
                            this.BaseListBox3.SelectItemFromValue(dataView[0]["MediumID"].ToString());
                        }
                        // After the lists are filled, the stored big, medium and small IDs are
                        // selected, and the small ID and class fields are copied into text boxes.
                        this.BaseListBox1.SelectedValue = dataView[0]["BigId"].ToString();
                        this.BaseListBox2.SelectedValue = dataView[0]["MediumID"].ToString();
                        this.BaseListBox3.SelectedValue = dataView[0]["SmallId"].ToString();
                        this.BaseTextBox8.Text = dataView[0]["SmallId"].ToString();
                        this.BaseTextBox10.Text = dataView[0]["ClassId"].ToString();
                        this.BaseTextBox11.Text = dataView[0]["ClassName"].ToString();
                    }
                }
            }
            else if (base.Request.Form["BaseDropDownList2"] != null)
            {
                int num3 = int.Parse(base.Request.Form["BaseDropDownList2"].ToString());
                this.BindClass1(this.BaseDropDownList2, int.Parse(this.BaseDropDownList1.SelectedValue.Trim()));
                this.BaseDropDownList2.SelectItemFromValue(num3.ToString());
            }
        }

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // Holds the panel's current values and is used only on the insert path.
            DataRow dr = WebDataService.CreateNewDr(this.SystemPanel1);
            string str = string.Empty;
            // All image checks run only when a file was chosen. The first failure shows a message
            // and returns, so nothing is saved.
            if (this.BaseUploadFile1.PostedFile.FileName.Trim() != "")
            {
                // "0" means the content type is accepted; any other result is the message to show.
                string str2 = ImageIllegal(this.BaseUploadFile1.PostedFile.ContentType.ToString());
                if (str2 != "0")
                {
                    base.RegisterMessageBox(str2);
                    return;
                }
                if (!IsRealImage(this.BaseUploadFile1.PostedFile))
                {
                    base.RegisterMessageBox("您上传的文件不是有效的图片！");
                    return;
                }
                // The limit is in bytes and comes from CommonService. A file of exactly that size
                // still passes.
                if (this.BaseUploadFile1.PostedFile.ContentLength > CommonService.Instance.GetUploadImageSize())
                {
                    base.RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + CommonService.Instance.GetUploadImageSize().ToString() + "字节大小的图片！");
                    return;
                }
                this.BaseUploadFile1.FilePath = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + @"/UploadFiles\Ad\";
                // The returned stored name is later appended to "/UploadFiles/Ad/" to build
                // ImageURL.
                str = this.BaseUploadFile1.SaveFileUseVirtualName();
            }
            // The end date comes from a raw request field, txt1, and not from a panel control. An
            // empty value leaves EndDate as the panel gives it, and text that is not a date makes
            // Convert.ToDateTime throw.
            string str3 = base.Request.Params["txt1"].ToString();
            if (base.ContactKey(base.Request.QueryString.AllKeys, "Id"))
            {
                // Update path: new and old rows go to UpdateDataNoCheck. ImageURL is only replaced
                // when a new file was uploaded, so otherwise the stored image is kept.
                DataRow drNew = WebDataService.CreateNewDr(this.SystemPanel1);
                DataRow drold = WebDataService.CreateOldDr(this.SystemPanel1);
                if (this.BaseUploadFile1.PostedFile.FileName.Trim() != "")
                {
                    drNew["ImageURL"] = "/UploadFiles/Ad/" + str;
                }
                if (str3 != "")
                {
                    drNew["EndDate"] = Convert.ToDateTime(str3);
                }
                this.SystemPanel1.UpdateDataNoCheck(drNew, drold);
                base.ClientScript.RegisterStartupScript(base.GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
            }
            else
            {
                // New Id is the table's current maximum plus one; for example, a maximum of 41
                // gives 42. Without an upload, str is empty and ImageURL holds the folder path
                // alone.
                int num = DataSqlHelper.Instance.GetMaxNo("Id", this.SystemPanel1.TableName) + 1;
                dr["Id"] = num;
                dr["ImageURL"] = "/UploadFiles/Ad/" + str;
                if (str3 != "")
                {
                    dr["EndDate"] = Convert.ToDateTime(str3);
                }
                this.SystemPanel1.SaveDataUseMaxNo(dr, "Id");
                base.RegisterMessageBox("提交成功");
                // Reset clears the form for the next entry. The three radio buttons are then
                // checked again so the form starts from those default choices.
                this.SystemPanel1.Reset();
                this.BaseRadioButton1.Checked = true;
                this.BaseRadioButton4.Checked = true;
                this.BaseRadioButton8.Checked = true;
            }
        }

        /// <summary>
        /// Fills a list box with the HR_WareClass rows whose ParentID is upId, ordered by
        /// WareClassId. It is used to rebuild the second and third category levels on edit.
        /// </summary>
        private void TwoClassBind(BaseListBox baselistbox, int upId)
        {
            string strSQL = "select * from HR_WareClass  where ParentID=" + upId.ToString() + "order by WareClassId ";
            DataView dataView = DataSqlHelper.Instance.ExecuteDataView(strSQL, "HR_WareClass");
            baselistbox.Items.Clear();
            baselistbox.BindList(dataView, "Name", "WareClassId");
            if (dataView != null)
            {
                dataView.Dispose();
            }
        }
    }
}
