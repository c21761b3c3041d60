/*
 * Lets an administrator edit the company record in HR_CompanyInfor that the query-string UserId
 * selects. On the first request it fills the top-level product class list, the company type list
 * and the form, then attaches client handlers (GetClass1–3) that drive the cascading class lists.
 * SelectData binds the row to SystemPanel1, fills the second and third class lists by parent id,
 * and splits the stored sale and buy product lists into two sets of twelve text boxes. On save,
 * input is first screened by PromiteSql. New and old rows are then built from the panel, the class
 * ids, the rejoined product lists and the editor HTML are set on the new row, and the panel writes
 * the change.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Web.UI.WebControls;
using JalneMex.Web.UI.WebControls.EzDropDownList;
using JalneMex.Web.UI.WebControls.EzListBox;
using JalneMex.Web.UI.WebControls.EzPanel;
using SystemControls.SqlHelper;
using JalneMex.Web.Service;
using PelviLin.PririVik_Base;
using PelviLin.PririVik_Base.SystemAjax;

namespace PelviLin.admin.member_manage
{
    public partial class Modify_CompanyIntro : AdminPage
    {
        /// <summary>
        /// Binds every company type to the drop-down, with Name as the display text and Id as the
        /// value, ordered by id.
        /// </summary>
        private void BindCompanyType(BaseDropDownList dropDown)
        {
            DataView dv;
            string sqlSelect = "select * from HR_CompanyType  order by id ";
            dv = DataSqlHelper.Instance.ExecuteDataView(sqlSelect, "HR_CompanyType");
            dropDown.BindList(dv, "Name", "Id");
            if (dv != null)
            {
                dv.Dispose();
            }

        }

        /// <summary>
        /// Clears the list, then fills it with the top-level classes only (ParentID = 0), shown by
        /// Name and valued by WareClassId.
        /// </summary>
        private void OneClassBind(BaseListBox baselistbox)
        {
            baselistbox.Items.Clear();
            string sqlSelect = "select * from HR_WareClass  where ParentID=0 order by WareClassId ";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sqlSelect, "HR_WareClass");
            baselistbox.BindList(dv, "Name", "WareClassId");
            if (dv != null)
            {
                dv.Dispose();
            }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Ajax registration, the save-button script and the check script are set on every
            // request, postbacks included.
            Ajax.Utility.RegisterTypeForAjax(typeof(ShowInforManage));
            // The postback happens only if the client-side SaveCheck returns true.
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            RegisterCheckScript(this.SystemPanel1,"Update_CompanyInfor", "/Js/CheckFunction.js");
            if (!this.Page.IsPostBack)
            {
                // The primary key is declared before SelectData binds the row, so the panel knows
                // which column identifies the record.
                SystemPanel1.CreatePrimaryKeys(new string[] { "UserId" });
                OneClassBind(BaseListBox1);
                BindCompanyType(BaseDropDownList1);
                SelectData();
                BaseListBox1.Attributes["onchange"] = "javascript:return GetClass1(this);";
                BaseListBox2.Attributes["onchange"] = "javascript:return GetClass2(this);";
                BaseListBox3.Attributes["onchange"] = "javascript:return GetClass3(this);";
            }

            
        }

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // When PromiteSql returns true, the user only gets a message and nothing is written.
            if (CommonService.Instance.PromiteSql(this.SystemPanel1))
            {
                RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");

            }
            else
            {
                DataRow dr_New = WebDataService.CreateNewDr(this.SystemPanel1);
                DataRow dr_Old = WebDataService.CreateOldDr(this.SystemPanel1);
                // A top-level class must be selected, or SelectedItem is null here. The medium and
                // small ids are read from BaseTextBox19 and BaseTextBox18, not from the list
                // boxes.
                dr_New["BigId"] = this.BaseListBox1.SelectedItem.Value;
                dr_New["MediumId"] = this.BaseTextBox19.Text.Trim();
                dr_New["SmallId"] = this.BaseTextBox18.Text.Trim();
                TextBox[] tb = { BaseTextBox6, BaseTextBox7, BaseTextBox8, BaseTextBox9, BaseTextBox10, BaseTextBox11, BaseTextBox12, BaseTextBox13, BaseTextBox14, BaseTextBox15, BaseTextBox16, BaseTextBox17 };
                string tmp = "";
                // Non-empty boxes are joined with a full-width comma, and only index 11 gets no
                // separator after it. For example, boxes 0 and 2 holding "A" and "B" give "A，B，",
                // while box 11 alone holding "C" gives "C".
                for (int i = 0; i < 12; i++)
                {
                    if (tb[i].Text != "")
                    {
                        if (i != 11)
                        {
                            tmp = tmp + tb[i].Text + "，";
                        }
                        else
                        {
                            tmp = tmp + tb[i].Text;
                        }
                    }

                }
                dr_New["SaleProduct"] = tmp;
                string tmp1 = "";

                // The same array is reused for the buy-product boxes 22–33, which are joined by
                // the same rule.
                tb[0] = BaseTextBox22;
                tb[1] = BaseTextBox23;
                tb[2] = BaseTextBox24;
                tb[3] = BaseTextBox25;
                tb[4] = BaseTextBox26;
                tb[5] = BaseTextBox27;
                tb[6] = BaseTextBox28;
                tb[7] = BaseTextBox29;
                tb[8] = BaseTextBox30;
                tb[9] = BaseTextBox31;
                tb[10] = BaseTextBox32;
                tb[11] = BaseTextBox33;
                for (int i = 0; i < 12; i++)
                {
                    if (tb[i].Text != "")
                    {
                        if (i != 11)
                        {
                            tmp1 = tmp1 + tb[i].Text + "，";
                        }
                        else
                        {
                            tmp1 = tmp1 + tb[i].Text;
                        }
                    }

                }
                dr_New["BuyProduct"] = tmp1;


                // The column name ComanyIntro is spelled as the table uses it. It stores the
                // editor's HTML.
                dr_New["ComanyIntro"] = this.FCKeditor1.Value;
                
                // The panel receives both the edited row and the original row to perform the
                // update.
                this.SystemPanel1.UpdateDataNoCheck(dr_New, dr_Old);

                // After the update call, the browser shows an alert and closes the window.
                this.ClientScript.RegisterStartupScript(GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
            }
        }

        private void SelectData()
        {
            // No data loads unless the query string has a UserId key. int.Parse throws on a
            // non-numeric value, so only a parsed integer reaches the SQL text.
            if (ContactKey(Request.QueryString.AllKeys, "UserId"))
            {
                string UserId = int.Parse(Request.QueryString["UserId"].ToString()).ToString();
                
                DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyInfor where userId=" + UserId, "HR_CompanyInfor");
                // The table is bound and Retrieve fills the panel fields even when no row matched.
                SystemPanel1.Dt = dv.Table;
                SystemPanel1.Retrieve();
                if (dv.Count > 0)
                {
                    int bigId, mediumId;
                    // BaseListBox2 is filled with the children of BigId, but only when BigId
                    // parses as an integer. The same rule applies to MediumID and BaseListBox3.
                    if (int.TryParse(dv[0]["BigId"].ToString(), out bigId))
                        TwoClassBind(this.BaseListBox2, bigId);
                    this.BaseListBox2.SelectItemFromValue(dv[0]["BigID"].ToString());
                    if (int.TryParse(dv[0]["MediumID"].ToString(), out mediumId))
                        TwoClassBind(this.BaseListBox3, mediumId);
                    this.BaseListBox3.SelectItemFromValue(dv[0]["MediumID"].ToString());
                    FCKeditor1.Value = dv[0]["ComanyIntro"].ToString();
                    // Non-null MediumID and SmallId become the final selections in the second and
                    // third lists.
                    if (dv[0]["MediumID"] != DBNull.Value)
                        BaseListBox2.SelectedValue = dv[0]["MediumID"].ToString();
                    if (dv[0]["SmallId"] != DBNull.Value)
                        BaseListBox3.SelectedValue = dv[0]["SmallId"].ToString();
                }
                if (dv.Count > 0 && dv[0]["SaleProduct"] != DBNull.Value && dv[0]["SaleProduct"].ToString() != "")
                {

                    string[] arr;
                    // The text is split on both ASCII and full-width commas. For example, "A，B,C"
                    // fills boxes 6, 7 and 8. A trailing separator, as in "A，B，", yields an empty
                    // third piece that clears box 8.
                    arr = dv[0]["SaleProduct"].ToString().Split(',', '，');
                    if (arr.Length == 0)
                    {

                        arr = dv[0]["SaleProduct"].ToString().Split(',');

                    }
                    if (arr.Length == 0)
                    {
                        BaseTextBox6.Text = dv[0]["SaleProduct"].ToString();
                    }
                    TextBox[] tb = { BaseTextBox6, BaseTextBox7, BaseTextBox8, BaseTextBox9, BaseTextBox10, BaseTextBox11, BaseTextBox12, BaseTextBox13, BaseTextBox14, BaseTextBox15, BaseTextBox16, BaseTextBox17 };
                    // At most twelve pieces are shown, and any extra pieces are dropped.
                    for (int i = 0; i < arr.Length && i < tb.Length; i++)
                    {

                        tb[i].Text = arr[i];

                    }

                 
                }

                if (dv.Count > 0 && dv[0]["BuyProduct"] != DBNull.Value && dv[0]["BuyProduct"].ToString() != "")
                {

                    string[] arr;
                   
                    // Buy products go through the same splitting and fill boxes 22–33.
                    arr = dv[0]["BuyProduct"].ToString().Split(',', '，');

                        if (arr.Length == 0)
                        {
                            arr = dv[0]["BuyProduct"].ToString().Split(',');

                        }
                        if (arr.Length == 0)
                        {
                            BaseTextBox22.Text = dv[0]["BuyProduct"].ToString();
                        }

                    TextBox[] tb = { BaseTextBox22, BaseTextBox23, BaseTextBox24, BaseTextBox25, BaseTextBox26, BaseTextBox27, BaseTextBox28, BaseTextBox29, BaseTextBox30, BaseTextBox31, BaseTextBox32, BaseTextBox33 };
                    for (int i = 0; i < arr.Length && i < tb.Length; i++)
                    {

                        tb[i].Text = arr[i];

                    }

                }
                if (dv != null)
                {
                    // The view is released only after every field has been read from it.
                    dv.Dispose();
                }
            }
        }
        //绑定2级类别

        private void TwoClassBind(BaseListBox baselistbox, int upId)
        {
            // This returns the child classes of upId, ordered by WareClassId. The list is cleared
            // before binding, so children of a previous parent do not remain.
            string sqlSelect = "select * from HR_WareClass  where ParentID=" + upId.ToString() + "order by WareClassId ";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sqlSelect, "HR_WareClass");
            baselistbox.Items.Clear();
            baselistbox.BindList(dv, "Name", "WareClassId");
            if (dv != null)
            {
                dv.Dispose();
            }
        }

     
    }
}
