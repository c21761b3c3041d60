/*
 * Code-behind for an admin page that adds or edits the HR_KeyPrice record tied to a product class.
 * Its mode is chosen by the ClassId query-string key. With the key, Page_Load loads that class's
 * record into SystemPanel1 and the save handler updates it. Without the key, the save handler
 * inserts a new record, but only if none exists yet for the ClassId entered. The page binds the
 * top-level classes into the first list box, and client script handlers attached to the three list
 * boxes are left to handle picking the deeper levels.
 */
using System;
using System.Web;
using System.Data;
using JalneMex.Web.Service;
using JalneMex.Web.UI.WebControls.EzPanel;
using Quatalin.SystemManage.SqlHelper;
using Ajax;
using PelviLin.PririVik_Base.SystemAjax;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PelviLin.PririVik_Base;

namespace PelviLin.admin.system_setting
{
    /// <summary>
    /// Add_KeyWord 的摘要说明
    /// </summary>
    public class Add_KeyWord : AdminPage
    {
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox1;
        protected JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox2;
        protected JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox3;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Rights are checked against the URL path without its query string, so the ClassId
            // parameter does not affect the result; a result of 0 redirects to the error page.
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            // Registers ShowInforManage with the Ajax library so that client script on the page
            // can call it; the save button's client-side SaveCheck can cancel the postback by
            // returning false.
            Utility.RegisterTypeForAjax(typeof(ShowInforManage));
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            if (this.Page.IsPostBack == false)
            {
                DataView DV = new DataView();
                SystemPanel1.CreatePrimaryKeys("Id");
                OneClassBind(BaseListBox1);


                // Edit mode: int.Parse throws if ClassId is not numeric, and when no row matches,
                // the panel is simply left empty.
                if (base.ContactKey(base.Request.QueryString.AllKeys, "ClassId"))
                {
                    int id = int.Parse(base.Request.QueryString["ClassId"].ToString());
                    DV = DataSqlHelper.Instance.ExecuteDataView("select * from HR_KeyPrice where ClassId=" + id);
                    if (DV.Count > 0)
                    {
                        SystemPanel1.Dt = DV.Table;
                        SystemPanel1.Retrieve();
                    }

                }
                if (DV != null)
                {
                    DV.Dispose();
                }
                // The list boxes get their onchange handlers only on the first load, because
                // attributes set this way persist through view state on postback.
                BaseListBox1.Attributes["onchange"] = "javascript:return GetClass1(this);";
                BaseListBox2.Attributes["onchange"] = "javascript:return GetClass2(this);";
                BaseListBox3.Attributes["onchange"] = "javascript:return GetClass3(this);";
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            if (SystemControls.SqlHelper.CommonService.Instance.PromiteSql(SystemPanel1))
            {
                this.RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
                return;
            }
            // Built before the mode check, but only the insert branch below uses it.
            DataRow NewDrs = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
            if (base.ContactKey(base.Request.QueryString.AllKeys, "ClassId"))
            {
                // Edit mode builds the changed row and the original row from the panel and passes
                // both to UpdateDataNoCheck, then tells the user it succeeded and closes the
                // window from client script.
                DataRow NewDr = WebDataService.CreateNewDr(SystemPanel1);

                DataRow OldDr = WebDataService.CreateOldDr(SystemPanel1);

                SystemPanel1.UpdateDataNoCheck(NewDr, OldDr);

                ClientScript.RegisterStartupScript(this.GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
            }
            else
            {
                // Allows only one HR_KeyPrice record per class: the ClassId typed into
                // BaseTextBox5 is looked up, with its quotes doubled, and the insert stops if any
                // row exists.
                string keyState = "select * from HR_KeyPrice where ClassId='" + BaseTextBox5.Text.Trim().Replace("'", "''") + "'";
                DataView keyDV = DataSqlHelper.Instance.ExecuteDataView(keyState, "HR_KeyPrice");

                if (keyDV.Count > 0)
                {
                    this.RegisterMessageBox("不能为该类别重复添加竞价！");
                    return;
                }
                // The new Id is the current maximum Id plus one before saving, and then the page
                // redirects through NavigateManage with a success message.
                int max = DataSqlHelper.Instance.GetMaxNo("Id", SystemPanel1.TableName) + 1;
                NewDrs["Id"] = max;
                SystemPanel1.SaveDataUseMaxNo(NewDrs, "Id");
                PelviLin.HRb2b_Base.NavigateManage.Instance.RedirectionS("已经提交成功！", "Add_KeyWord", Response);
            }
        }
        #region 非成员过程
        /// <summary>
        /// （绑定1级分类）
        /// </summary>
        /// <param name="baselistbox">"一级分类"</param>
        private void OneClassBind(JalneMex.Web.UI.WebControls.EzListBox.BaseListBox baselistbox)
        {
            baselistbox.Items.Clear();
            string Str = "select * from HR_WareClass  where ParentID=0 order by WareClassId ";
            DataView DV = DataSqlHelper.Instance.ExecuteDataView(Str, "HR_WareClass");
            baselistbox.BindList(DV, "Name", "WareClassId");
            if (DV != null)
            {
                DV.Dispose();
            }

        }
        /// <summary>
        /// Works like OneClassBind but lists the direct children of the class upId.
        /// </summary>
        private void TwoClassBind(JalneMex.Web.UI.WebControls.EzListBox.BaseListBox baselistbox, int upId)
        {
            string Str = "select * from HR_WareClass  where ParentID=" + upId.ToString() + "order by WareClassId ";
            DataView DV = DataSqlHelper.Instance.ExecuteDataView(Str, "HR_WareClass");
            baselistbox.Items.Clear();
            baselistbox.BindList(DV, "Name", "WareClassId");
            if (DV != null)
            {
                DV.Dispose();
            }
        }
        #endregion
    }
}
