/*
 * Lists HR_NewsInfor rows in an admin grid, filtered by a SQL WHERE fragment kept in
 * FindCondition. Page_Load builds the first fragment from query-string values, and each LinkButton
 * handler replaces it with a fixed state, hot or pinned filter. GridDataBind appends the fragment
 * to a select that also pulls each row's CompanyName, binds the grid, then lets FormatData rewrite
 * the controls in each row. A grid command opens SystemPanel1 for one row, SaveButton1 writes the
 * panel back, and the bulk handlers approve or delete checked rows in one transaction. Title
 * search adds a LIKE clause on top of FindCondition without storing it, so paging re-runs the
 * search while the title box is non-empty.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using JalneMex.Web.UI.WebControls.EzDataGrid;
using JalneMex.Web.UI.WebControls.EzLabel;
using JalneMex.Web.UI.WebControls.EzTextBox;
using JalneMex.Web.UI.WebControls.EzDropDownList;
using JalneMex.Web.UI.WebControls.EzRadioButton;
using JalneMex.Service;
using Quatalin.SystemManage.Controls;
using SystemControls.SqlHelper;
using PelviLin.HRb2b_Base;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Web.Service;

namespace PelviLin.admin.news_manage
{
    public class News_Manage : PelviLin.PririVik_Base.AdminPage
    {
        protected BaseLabel BaseLabel1;
        protected BaseLabel BaseLabel3;
        protected BaseRadioButton BaseRadioButton1;
        protected BaseRadioButton BaseRadioButton11;
        protected BaseRadioButton BaseRadioButton12;
        protected BaseRadioButton BaseRadioButton13;
        protected BaseRadioButton BaseRadioButton14;
        protected BaseRadioButton BaseRadioButton2;
        protected BaseRadioButton BaseRadioButton3;
        protected BaseRadioButton BaseRadioButton4;
        protected BaseRadioButton BaseRadioButton5;
        protected BaseRadioButton BaseRadioButton6;
        protected BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected BaseRadioButtonGroup BaseRadioButtonGroup2;
        protected BaseTextBox BaseTextBox1;
        protected BaseTextBox BaseTextBox2;
        protected BaseTextBox BaseTextBox3;
        protected EzBaseDataGrid EzBaseDataGrid1;
        protected HtmlForm form1;
        protected HtmlHead head1;
        protected ImageButton ImageButton2;
        protected Label Label6;
        protected LinkButton LinkButton2;
        protected LinkButton LinkButton3;
        protected LinkButton LinkButton4;
        protected LinkButton LinkButton5;
        protected LinkButton LinkButton6;
        protected LinkButton LinkButton7;
        protected LinkButton LinkButton8;
        protected MyButton MyButton1;
        protected MyButton MyButton2;
        protected Panel Panel1;
        protected SaveButton SaveButton1;
        protected SaveButton SaveButton3;
        protected SystemPanel SystemPanel1;
        protected TextBox TextBox1;

        /// <summary>
        /// Loads the clicked row by the NewsId in the item's first cell, and int.Parse throws if
        /// that cell is not an integer. For "ManageR" it shows SystemPanel1 filled from that row,
        /// then reformats the two date boxes and shows the title.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
             string Sql="";
             Sql = "select * from HR_NewsInfor where NewsId=" + int.Parse(e.Item.Cells[0].Text);
             DataView dv = DataSqlHelper.Instance.ExecuteDataView(Sql, "HR_NewsInfor");
             if (e.CommandName == "ManageR")
             {
                 
                 this.SystemPanel1.Visible = true;
                 // Dt is assigned before Retrieve, and the date boxes are reformatted only after
                 // it, so FormatDate acts on the values Retrieve puts into the panel.
                 this.SystemPanel1.Dt = dv.Table;
                 this.SystemPanel1.Retrieve();
                 JudgeFunction jf=new JudgeFunction();
                 ((BaseTextBox)this.BaseTextBox1).Text=jf.FormatDate(((BaseTextBox)this.BaseTextBox1).Text).ToString();
                 ((BaseTextBox)this.BaseTextBox2).Text=jf.FormatDate(((BaseTextBox)this.BaseTextBox2).Text).ToString();
                 ((BaseLabel)this.BaseLabel1).Text = dv[0]["NewsTitle"].ToString();


             }
        }

        /// <summary>
        /// Keeps paging in line with the current view. A non-empty search box re-applies the title
        /// search, and an empty one rebinds with the stored FindCondition.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            if (TextBox1.Text.Trim() != "")
                SaveButton3_Click(sender, e);
            else
                GridDataBind(FindCondition);
        }

        

      /// <summary>
      /// Post-processes each bound item through its template controls, found by ID. Label2 carries
      /// NewsId and label8 the news type, and the edit link passes the type as both NewsType and
      /// ParentId. For example, type 5 and id 42 give
      /// "Add_News.aspx?NewsType=5&amp;ParentId=5&amp;NewsId=42". If FindControl returns null for
      /// any of these IDs, the loop throws.
      /// </summary>
      private void FormatData()
      {
          int i = 0;
          JudgeFunction jf=new JudgeFunction ();
          for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
          {
              HyperLink HyperLink1 = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
              
              Label label2 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
              // The local label3 is the control with ID "label1", and its text goes through
              // JudgeFunction.FormatDate.
              Label label3 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("label1");
              label3.Text = jf.FormatDate(label3.Text).ToString();


              HyperLink HyperLink2 = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
              Label label8 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("label8");
              HyperLink2.NavigateUrl = "Add_News.aspx?NewsType=" + label8.Text.ToString() + "&ParentId=" + label8.Text.ToString() + "&NewsId=" + label2.Text.ToString();
              Label label9 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("label9");
              // label4 keeps its bound text unless label9 has a value, which then replaces it.
              if (label9.Text.ToString() != "")
              {
                  Label label4 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("label4");
                  label4.Text = label9.Text.ToString();
              }

              // Label7 holds the numeric State. The four checks run in turn on the same text, but
              // each replacement is Chinese text that no later check matches, so at most one
              // applies. Codes 1 to 4 become under review, not approved, approved and recommended,
              // and any other value stays as its number.
              Label label5 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label7");
              if (label5.Text == "1")
                  label5.Text = "审核中";
              if (label5.Text == "2")
                  label5.Text = "未通过审核";
              if (label5.Text == "3")
                  label5.Text = "通过审核";
              if (label5.Text == "4")
                  label5.Text = "推荐";


          }
      }

        /// <summary>
        /// condition is a WHERE fragment that starts with a space, or is empty to list every row,
        /// and it goes before the ORDER BY. Rows sort with pinned ones (higher IsTop) first, then
        /// newest NewsId first. The correlated subquery yields a null CompanyName when no
        /// HR_CompanyInfor row has the news row's UserId.
        /// </summary>
        private void GridDataBind(string condition)
      {
          DataView dv=new DataView ();
          string Sql = "";
            Sql = "select * ,(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_NewsInfor.UserId) as CompanyName from HR_NewsInfor" + condition + " order by IsTop desc, NewsId desc";
            dv = DataSqlHelper.Instance.ExecuteDataView(Sql, "HR_NewsInfor");
            this.EzBaseDataGrid1.DataSource=dv;
            this.EzBaseDataGrid1.DataBind();
            // The view is disposed once DataBind has built the grid items. FormatData reads only
            // those items, not dv.
            if(dv!=null)
            {
                dv.Dispose();
            }
            FormatData();
        }
        
        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            this.SystemPanel1.Visible=false;
        }

        /// <summary>
        /// LinkButton2 to LinkButton8 share one pattern. Each builds a fragment, scoped to NewsType
        /// from the ParentId query value (with single quotes doubled) when ContactKey finds that
        /// key. It stores the fragment in FindCondition so that paging, bulk actions and saves
        /// reuse it, then rebinds. This one shows State=1. Here NewsType is compared with a quoted
        /// string, while Page_Load compares it with a parsed integer.
        /// </summary>
        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            string condition ="";
            if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
            {
                condition = " where NewsType='" + Request.QueryString["ParentId"].ToString().Replace("'", "''") + "' and State=1";

            }
            else
            {
                condition = " where State=1";
            }
            FindCondition = condition;
            GridDataBind(condition);
         
        }

        /// <summary>
        /// Same pattern, filtered to State=3.
        /// </summary>
        protected void LinkButton3_Click(object sender, EventArgs e)
        {
            string condition = "";
            if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
            {
                condition = " where NewsType='" + Request.QueryString["ParentId"].ToString().Replace("'", "''") + "' and State=3";

            }
            else
            {
                condition = " where State=3";
            }
            FindCondition = condition;
            GridDataBind(condition);
        }

        /// <summary>
        /// Same pattern, filtered to State=4.
        /// </summary>
        protected void LinkButton4_Click(object sender, EventArgs e)
        {
            string condition = "";
            if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
            {
                condition = " where NewsType='" + Request.QueryString["ParentId"].ToString().Replace("'", "''") + "' and State=4";
            }
            else
            {
                condition = " where State=4";
            }
            FindCondition = condition;
            GridDataBind(condition);
        }

        /// <summary>
        /// Same pattern, filtered to State=2.
        /// </summary>
        protected void LinkButton5_Click(object sender, EventArgs e)
        {
            string condition = "";
            if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
            {
                condition = " where NewsType='" + Request.QueryString["ParentId"].ToString().Replace("'", "''") + "' and State=2";
            }
            else
            {
                condition = " where State=2";
            }
            FindCondition = condition;
            GridDataBind(condition);
        }

        /// <summary>
        /// Same pattern, filtered to rows with HotNews=1.
        /// </summary>
        protected void LinkButton6_Click(object sender, EventArgs e)
        {
            string condition = "";
            if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
            {
                condition = " where NewsType='" + Request.QueryString["ParentId"].ToString().Replace("'", "''") + "' and HotNews=1";
            }
            else
            {
                condition = " where HotNews=1";
            }
            FindCondition = condition;
            GridDataBind(condition);
        }

        /// <summary>
        /// Same pattern, filtered to any positive IsTop value.
        /// </summary>
        protected void LinkButton7_Click(object sender, EventArgs e)
        {
            string condition = "";
            if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
            {
                condition = " where NewsType='" + Request.QueryString["ParentId"].ToString().Replace("'", "''") + "' and IsTop>0";
            }
            else
            {
                condition = " where IsTop>0";
            }
            FindCondition = condition;
            GridDataBind(condition);
        }

       

        /// <summary>
        /// No state filter. Without ParentId the fragment stays empty and every row is listed,
        /// which is why SaveButton3 starts its own "Where" when FindCondition is empty.
        /// </summary>
        protected void LinkButton8_Click(object sender, EventArgs e)
        {
            string condition = "";
            if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
            {
                condition = " where NewsType='" + Request.QueryString["ParentId"].ToString().Replace("'", "''") + "'";
            }
            FindCondition = condition;
           
            GridDataBind(condition);
        }

        /// <summary>
        /// Sets State=3 on each checked row, reading the NewsId from Label2, with all updates
        /// inside one transaction. Any exception rolls back every update and writes the exception
        /// to the response. The grid is rebound with FindCondition only after a commit.
        /// </summary>
        protected void MoreCheckEvent(object sender, EventArgs e)
        {
            int i = 0;
            string Sql = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox c = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (c.Checked)
                    {
                        Label l = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                        Sql = "update HR_NewsInfor set State=3 where NewsId=" + l.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(Sql);


                    }

                }
                DataSqlHelper.Instance.CommitTransaction();
                GridDataBind(FindCondition);
            }
            catch (Exception er)
            {

                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(er);
            }
        }

        /// <summary>
        /// Works like MoreCheckEvent but deletes the checked rows. A failure rolls back all
        /// deletes, so none of them are kept.
        /// </summary>
        protected void MoreDeleteEvent(object sender, EventArgs e)
        {
            int i = 0;
            string Sql = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox c = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (c.Checked)
                    {
                        Label l = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                        Sql = "Delete from  HR_NewsInfor  where NewsId=" + l.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(Sql);


                    }

                }
                DataSqlHelper.Instance.CommitTransaction();
                GridDataBind(FindCondition);
            }
            catch (Exception er)
            {

                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(er);
            }
        }

       

        /// <summary>
        /// The rights check runs on every request, postbacks included, against the full URL with
        /// its query string. A null Session["SysUserId"] makes ToString throw before the check.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");

            }
            if (!this.Page.IsPostBack)
            {
                // The fragment starts with NewsId>0 so that every later clause can begin with "
                // and ". For example, ?ParentId=7&State=2 gives " where NewsId>0  and NewsType=7
                // and State in(3,4)". A non-integer ParentId, NewsKind or State makes int.Parse
                // throw.
                FindCondition = " where NewsId>0 ";
                int state;

                if (Request.QueryString.Count == 0)
                {
                    FindCondition = " where NewsId>0 ";
                }
                else
                {
                    if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
                    {
                        FindCondition = FindCondition + " and NewsType=" + int.Parse(Request.QueryString["ParentId"].ToString()).ToString();
                    }

                    if (ContactKey(Request.QueryString.AllKeys, "NewsKind"))
                    {
                        FindCondition = FindCondition + " and NewsKind=" + int.Parse(Request.QueryString["NewsKind"].ToString()).ToString();
                    }

                    if (ContactKey(Request.QueryString.AllKeys, "State"))
                    {
                        // State=1 filters to that state alone, and any other integer shows states
                        // 3 and 4 together.
                        state = int.Parse(Request.QueryString["State"].ToString());
                        if (state == 1)
                        {
                            FindCondition = FindCondition + " and State=" + state.ToString();
                        }
                        else
                        {
                            FindCondition = FindCondition + " and State in(3,4)";
                        }
                    }
                }
                GridDataBind(FindCondition);
                this.SystemPanel1.Visible = false;
                ((SystemPanel)this.SystemPanel1).CreatePrimaryKeys(new string[] { "NewsId" });
            }
        }

       

        /// <summary>
        /// Builds new and old DataRows from the panel and hands both to UpdateDataNoCheck. It then
        /// rebinds with FindCondition, so the grid shows the edit but an active title search is no
        /// longer applied.
        /// </summary>
        protected void SaveButton1_Click(object sender, EventArgs e)
        {
          
            DataRow drNew = WebDataService.CreateNewDr(this.SystemPanel1);
            DataRow drOld = WebDataService.CreateOldDr(SystemPanel1);
            SystemPanel1.UpdateDataNoCheck(drNew, drOld);
            GridDataBind(FindCondition);
           
        }

       

        /// <summary>
        /// Does nothing when the title box is empty. For example, FindCondition " where State=1"
        /// and title "abc" give " where State=1 and HR_NewsInfor.NewsTitle like '%abc%'". condis is
        /// not stored, so paging repeats the search through this handler while the box still holds
        /// text.
        /// </summary>
        protected void SaveButton3_Click(object sender, EventArgs e)
        {
            string title = TextBox1.Text.Trim();
            string condis = "";
            if (title != "")
            {
                if (FindCondition != "")
                {
                    condis = FindCondition + " and HR_NewsInfor.NewsTitle like '%" + title.Replace("'", "''") + "%'";
                }
                else
                {
                    condis = " Where HR_NewsInfor.NewsTitle like '%" + title.Replace("'", "''") + "%'";
                }
                GridDataBind(condis);
            }
        }
    }
}
