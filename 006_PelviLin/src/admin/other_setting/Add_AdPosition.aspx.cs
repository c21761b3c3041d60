/*
 * Manages ad positions: lists HR_AdPosition rows, edits them through SystemPanel1, deletes them
 * together with their HR_AdManage rows, and builds a control tag for embedding a position. A class
 * dropdown is filled from HR_AdClass. Saving updates the position named in BaseLabel1 and pushes
 * its class onto its ads, or inserts a new position numbered max plus one. Every grid action ends
 * with GridDataBind, whose FormatData pass replaces each row's class id with the class name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using JalneMex.Service;
using Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;


namespace PelviLin.admin.other_setting
{
    /// <summary>
    /// Add_AdPosition 的摘要说明
    /// </summary>
    public partial class Add_AdPosition : PelviLin.PririVik_Base.AdminPage
    {
        /// <summary>
        /// Binds ad classes in ClassSort order, with Name as text and Id as value. Any item whose
        /// value is "0" is then removed.
        /// </summary>
        private void BindClassList(JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList dropDown)
        {
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AdClass   order by ClassSort ", "HR_AdClass");
            dropDown.BindList(dv,"Name", "Id");
            ListItem li = dropDown.Items.FindByValue("0");
            if (li != null)
                dropDown.Items.Remove(li);
            if (dv != null)
                dv.Dispose();
        }
        /// <summary>
        /// Cell 0 must hold the numeric PositionID, since int.Parse throws on anything else. The
        /// grid is rebound after any command, including an unrecognized one.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            int id = int.Parse(e.Item.Cells[0].Text);
            string sql = "";
            if (e.CommandName == "ManageR")
            {
                DataView dv = new DataView();
                dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AdPosition where PositionID=" + id, "HR_AdPosition");
                // The panel is filled only when the position exists, and Retrieve loads the panel
                // fields from the table just assigned.
                if (dv.Count > 0)
                {
                    this.SystemPanel1.Dt = dv.Table;
                    this.SystemPanel1.Retrieve();
                }
                if (dv != null)
                    dv.Dispose();
            }

            // Also removes the ads placed in that position, so none are left pointing at a missing
            // PositionID.
            if (e.CommandName == "DeleteR")
            {
                sql = "Delete from  HR_AdPosition  where PositionID=" + id;
                DataSqlHelper.Instance.ExecuteNonQuery(sql);

                sql = "Delete from  HR_AdManage  where PositionID=" + id;
                DataSqlHelper.Instance.ExecuteNonQuery(sql);
            }
            if (e.CommandName == "Code")
            {
                // For id 7 this yields <uc26:Ad ID='Ad7' AdId='7' runat='server' /> in TextBox1.
                string ControlId="Ad"+id.ToString();
                TextBox1.Text="<uc26:Ad ID='"+ControlId+"' AdId='"+id.ToString()+"' runat='server'  />";
 
            }

            GridDataBind();
        }

        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind();
        }

        /// <summary>
        /// 格式化列表数据
        /// </summary>
        private void FormatData(DataView dv)
        {
            int i = 0;
            JalneMex.Service.JudgeFunction com = new JalneMex.Service.JudgeFunction();

            // Label4 carries the row's AdClassID. One query per row looks up the class name and
            // writes it into label1 only when a non-empty name is found; otherwise label1 keeps
            // its bound text.
            for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
            {
                Label label2 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label4");
                Label label3 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("label1");
                DataView dr = DataSqlHelper.Instance.ExecuteDataView("select Name from HR_AdClass where   id=" + label2.Text.ToString(), "HR_AdClass");
                if (dr.Count > 0 && dr[0]["Name"].ToString() != "")
                {
                    label3.Text = dr[0]["Name"].ToString(); ;
                }
               
            }
            // Disposes the view GridDataBind bound, after the grid has already taken its data.
            if (dv != null)
                dv.Dispose();
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        private void GridDataBind()
        {
            string sql = "";
            // Orders positions by class first, then by id, so positions of one class sit together.
            sql = "select * from  HR_AdPosition  order by AdClassID,PositionID ";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_AdPosition");
            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();
            FormatData(dv);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Unlike the honor page, this check passes the full URL, including any query string.
            if (this.CheckRights(this.Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }              
            if (!Page.IsPostBack)
            {              
                // Registers PositionID as the panel's key column, once per page life on first
                // load.
                this.SystemPanel1.CreatePrimaryKeys(new string[] { "PositionID" });
                this.BindClassList(this.BaseDropDownList1);
                GridDataBind();               
            }
        }

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // Clears any tag snippet left from an earlier Code command.
            TextBox1.Text = "";
            // When PromiteSql flags the panel input, only a message is shown and nothing is saved.
            if (CommonService.Instance.PromiteSql(SystemPanel1)) RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
            else
            {
                DataRow dr = JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel1);
                string PositionID = this.BaseLabel1.Text;
                string classid = this.BaseDropDownList1.SelectedValue.ToString();
                // Non-empty BaseLabel1 text is taken as the id of the position being edited. The
                // update compares new and old panel rows, then the selected class is copied onto
                // every ad in that position.
                if (PositionID != "")
                {
                    DataRow dr1 = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
                    DataRow dr2 = JalneMex.Web.Service.WebDataService.CreateOldDr(SystemPanel1);
                    SystemPanel1.UpdateDataNoCheck(dr1, dr2);
                    DataSqlHelper.Instance.ExecuteNonQuery("Update HR_AdManage set AdClassID = " + classid + " where PositionID=" + this.BaseLabel1.Text);
                    GridDataBind();
                }
                else
                {
                    // The new id is the current maximum plus one, so a table whose highest
                    // PositionID is 12 gets 13. Reset then clears the panel for the next entry.
                    int no = DataSqlHelper.Instance.GetMaxNo("PositionID", this.SystemPanel1.TableName) + 1;
                    dr["PositionID"] = no;
                    this.SystemPanel1.SaveDataUseMaxNo(dr, "PositionID");
                    this.SystemPanel1.Reset();
                    GridDataBind();
                }
            }
        }
    }
}
