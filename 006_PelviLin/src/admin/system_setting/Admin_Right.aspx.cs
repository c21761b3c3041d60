/*
 * Edits the admin rights of the system user named by the UserId query value. Rights in
 * HR_AdminRightList are grouped by ParentId. GridDataBind fills DataList1 with the distinct
 * groups, and FormatData binds each group's nested DataList2 with its rights, ticking those that
 * already have an HR_SysAddRight row for the user. SaveButton1_Click walks the same nested lists
 * and, in one transaction, inserts rows for newly ticked rights and deletes rows for unticked
 * ones. It then rebinds so the ticks reflect the saved state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Service;
using JalneMex.Data;
using Quatalin.SystemManage.Controls;
using PelviLin.HRb2b_Base;

namespace PelviLin.admin.system_setting
{
    public class Admin_Right : PelviLin.PririVik_Base.AdminPage
    {
        /// <summary>
        /// Outer list of right groups. Each item holds Label3 with the ParentId and a nested
        /// DataList2, whose items carry CheckBox1, Label5 with the RightId and Label4 with the
        /// right's name.
        /// </summary>
        protected System.Web.UI.WebControls.DataList DataList1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label5;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;

        /// <summary>
        /// Issues one query per group and one per right to decide each checkbox, so the query count
        /// grows with the number of rights. Checkboxes are only ever set to true here. They start
        /// unticked because DataList2 is rebound just before.
        /// </summary>
        private void FormatData(int UserId)
        {
            int i = 0;
            int i2 = 0;

            for (i = 0; i < DataList1.Items.Count; i++)
            {
                System.Web.UI.WebControls.Label LabPId = (System.Web.UI.WebControls.Label)DataList1.Items[i].FindControl("Label3");

                string sqlstr = "";

                sqlstr = "select * from HR_AdminRightList where ParentId=" + LabPId.Text.ToString() + " order by Id";

                DataView dv = DataSqlHelper.Instance.ExecuteDataView(sqlstr, "HR_AdminRightList");

                System.Web.UI.WebControls.DataList DataList2 = (System.Web.UI.WebControls.DataList)DataList1.Items[i].FindControl("DataList2");
                DataList2.DataSource = dv;
                DataList2.DataBind();

                for (i2 = 0; i2 < DataList2.Items.Count; i2++)
                {
                    System.Web.UI.WebControls.CheckBox CheckBox1 = (System.Web.UI.WebControls.CheckBox)DataList2.Items[i2].FindControl("CheckBox1");
                    System.Web.UI.WebControls.Label LabRightId = (System.Web.UI.WebControls.Label)DataList2.Items[i2].FindControl("Label5");
                    System.Web.UI.WebControls.Label LabRightN = (System.Web.UI.WebControls.Label)DataList2.Items[i2].FindControl("Label4");

                    // A right counts as granted when any HR_SysAddRight row matches both this
                    // RightId and the user.
                    sqlstr = "select RightId from HR_SysAddRight where RightId=" + LabRightId.Text.ToString() + " and UserId=" + UserId.ToString();

                    if (DataSqlHelper.Instance.ExecuteDataView(sqlstr, "HR_SysAddRight").Count > 0)
                    {
                        CheckBox1.Checked = true;
                    }
                }

                if (dv != null)
                {
                    dv.Dispose();
                }
            }
        }

        private void GridDataBind(int UserId) {
            DataView dv = new DataView();

            string sqlstr = "";

            // Returns one row per distinct ParentName/ParentId pair in ParentId order. A ParentId
            // stored with two different names would yield two groups, each listing the same
            // rights.
            sqlstr = "select distinct ParentName as ParentName,ParentId from HR_AdminRightList order by ParentId";

            dv = DataSqlHelper.Instance.ExecuteDataView(sqlstr, "HR_AdminRightList");

            DataList1.DataSource = dv;
            DataList1.DataBind();

            // The view can be disposed before FormatData, which reads only the bound DataList1
            // items.
            if (dv != null)
            {
                dv.Dispose();
            }    

           FormatData(UserId);               
        }
        /// <summary>
        /// Without a UserId in the query string nothing is bound and the lists stay empty. Label5
        /// shows the user's name from the first HR_SysUser row; if no row matches, dv[0] throws.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");//权限不够
            }
            if (!Page.IsPostBack) {
                if (this.ContactKey(Request.QueryString.AllKeys, "UserId")) {
                    int UserId = int.Parse(Request.QueryString["UserId"].ToString());

                    GridDataBind(UserId);

                    DataView dv = DataSqlHelper.Instance.ExecuteDataView("Select * from HR_SysUser where userid=" + UserId.ToString(), "HR_SysUser");

                    Label5.Text = dv[0]["UserName"].ToString();
                }
            }
        }

        /// <summary>
        /// Synchronises HR_SysAddRight with the ticks. A ticked right is inserted only if no row
        /// exists yet, so saving twice adds no duplicates. An unticked right is deleted whether or
        /// not a row existed. Nothing happens without a UserId query value.
        /// </summary>
        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            int i = 0;

            int i2 = 0;

            string sqlstr = "";

            DataView dv = new DataView();

            if (this.ContactKey(Request.QueryString.AllKeys, "UserId"))
            {
                int UserId = int.Parse(Request.QueryString["UserId"].ToString());

                DataSqlHelper.Instance.BeginTransaction();

                try
                {
                    for (i = 0; i < DataList1.Items.Count; i++)
                    {
                        System.Web.UI.WebControls.DataList DataList2 = (System.Web.UI.WebControls.DataList)DataList1.Items[i].FindControl("DataList2");

                        for (i2 = 0; i2 < DataList2.Items.Count; i2++)
                        {
                            System.Web.UI.WebControls.CheckBox CheckBox1 = (System.Web.UI.WebControls.CheckBox)DataList2.Items[i2].FindControl("CheckBox1");
                            System.Web.UI.WebControls.Label LabRightId = (System.Web.UI.WebControls.Label)DataList2.Items[i2].FindControl("Label5");
                            System.Web.UI.WebControls.Label LabRightN = (System.Web.UI.WebControls.Label)DataList2.Items[i2].FindControl("Label4");

                            if (CheckBox1.Checked)
                            {
                                sqlstr = "select RightId from HR_SysAddRight where RightId=" + LabRightId.Text.ToString() + " and UserId=" + UserId.ToString();

                                dv = DataSqlHelper.Instance.ExecuteDataView(sqlstr, "HR_SysAddRight");

                                if (!(dv.Count > 0))
                                {
                                    // FileName stores the right's displayed name from Label4, with
                                    // quotes doubled so they stay inside the SQL literal.
                                    sqlstr = "insert into HR_SysAddRight(UserId,RightId,FileName)values(" + UserId.ToString() + ", " + LabRightId.Text.ToString() + ", '" + LabRightN.Text.ToString().Replace("'", "''") + "')";

                                    DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sqlstr);
                                }
                            }
                            else
                            {
                                sqlstr = "Delete from HR_SysAddRight where RightId=" + LabRightId.Text.ToString() + " and UserId=" + UserId.ToString();

                                DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sqlstr);
                            }
                        }
                    }

                    DataSqlHelper.Instance.CommitTransaction();

                    // Rebinding after commit re-reads the ticks from the database, so the page
                    // shows what was actually stored.
                    GridDataBind(UserId);

                    RegisterMessageBox("提交成功");
                }
                catch (Exception e2)
                {
                    // A failure undoes every insert and delete of this save and writes the
                    // exception text to the response. In that case no success message is shown.
                    DataSqlHelper.Instance.RollBackTransaction();
                    Response.Write(e2);
                }
            }

            if (dv != null)
            {
                dv.Dispose();
            }       
        }
    }
}
