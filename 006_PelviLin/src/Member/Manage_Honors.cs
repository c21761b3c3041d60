/*
 * Lists the signed-in member's HR_CompanyHonors rows in a paged grid and lets the member delete
 * one row or every checked row. On first load, Page_Load counts the member's rows in total and for
 * states 3, 1 and 2 to caption the tab links. It then builds FindCondition from the State query
 * value, defaulting to state 3, and binds the grid. Later postbacks only register the client
 * Change call again. Paging and deleting rebind through GridDataBind with the stored
 * FindCondition, so they keep the filter chosen on first load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelviLin.PririVik_Base;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Data;
using JalneMex.Service;

namespace PelviLin.Member{
    public class Manage_Honors : MemberPage{
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.HyperLink HyperLink2;
        protected System.Web.UI.WebControls.HyperLink HyperLink3;
        protected System.Web.UI.WebControls.HyperLink HyperLink4;
        protected System.Web.UI.WebControls.Label Label6;
        protected Quatalin.SystemManage.Controls.MyButton MyButton3;

        /// <summary>
        /// Cell 1 of the row holds HonorId and is parsed before the command name is checked, so
        /// every item command needs a numeric value there. Only DeleteR deletes, but every command
        /// rebinds with the current filter.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source,System.Web.UI.WebControls.DataGridCommandEventArgs e){
            int HonorId=int.Parse(e.Item.Cells[1].Text);
            string insertstr="";
            if(e.CommandName=="DeleteR")
            {
                insertstr="Delete from  HR_CompanyHonors  where HonorId="+HonorId.ToString();
                DataSqlHelper.Instance.ExecuteNonQuery(insertstr);
            }
            GridDataBind(FindCondition);
        }

        protected void EzBaseDataGrid1_PageNavigate(object sender,System.EventArgs e){
            GridDataBind(FindCondition);
        }
        /// <summary>
        /// Must run after DataBind so that Items exist. For each row it reformats the Label2 date
        /// through FormatDate and points HyperLink5 at Add_Honors.aspx with the HonorId shown in
        /// Label5. The view passed in by GridDataBind is disposed here, after binding has already
        /// built the items.
        /// </summary>
        private void FormatData(DataView dv){
            int i=0;
            JudgeFunction jf=new JudgeFunction();
            for(i=0;i<EzBaseDataGrid1.Items.Count;i++)
            {
                Label ww=(Label)EzBaseDataGrid1.Items[i].FindControl("Label5");
                Label onlinedate=(Label)EzBaseDataGrid1.Items[i].FindControl("Label2");
                onlinedate.Text=jf.FormatDate((object)onlinedate.Text).ToString();
                HyperLink ww2=(HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink5");
                ww2.NavigateUrl="Add_Honors.aspx?HonorId="+ww.Text.ToString();

            }
            if (dv!=null) dv.Dispose();
        }

        private void GridDataBind(string condition){
            // condition is pasted between the table name and ORDER BY, so it must be empty or
            // begin with WHERE; rows come newest AddDate first.
            string sqlstr="select * from  HR_CompanyHonors "+condition+" order by HR_CompanyHonors.AddDate desc";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sqlstr,"HR_CompanyHonors");
            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();
            FormatData(dv);


        }

        /// <summary>
        /// Deletes every checked row inside one transaction. If any delete throws,
        /// RollBackTransaction undoes the earlier ones and the exception text is written to the
        /// response; the grid is rebound only after a successful commit.
        /// </summary>
        protected void MoreDeleteEvent(object sender,System.EventArgs e){
            int i=0;
            string sqlstr="";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for(i=0;i<EzBaseDataGrid1.Items.Count;i++)
                {
                    CheckBox ww1=(CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");

                    if(ww1.Checked)
                    {
                        Label ww=(Label)EzBaseDataGrid1.Items[i].FindControl("Label5");
                        sqlstr="Delete from  HR_CompanyHonors  where HonorId="+ww.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sqlstr);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                GridDataBind(FindCondition);

            }
            catch(Exception p)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(p);
            }

        }

        private static string JsEncode(string s){
            System.Text.StringBuilder sb=new System.Text.StringBuilder(s.Length);
            foreach(char c in s)
            {
                if(c<128 && char.IsLetterOrDigit(c)) sb.Append(c);
                else sb.Append("\\u").Append(((int)c).ToString("x4"));
            }
            return sb.ToString();
        }

        protected void Page_Load(object sender, System.EventArgs e){
        
            // This total runs on every request, postbacks included, but only the first-load branch
            // reads dv2.
            string sqlstr2="select  count(*) as count1 from HR_CompanyHonors where UserId="+this.Session["FrontUserId"].ToString();
            DataView dv2=new DataView();
            dv2=DataSqlHelper.Instance.ExecuteDataView(sqlstr2,"HR_CompanyHonors");
            DataView dv=new DataView();
            if(!Page.IsPostBack)
            {


                // A zero from CheckPopedom for Credit sends the member to Apply_Trust.aspx before
                // any filter or grid is set up.
                if(CheckPopedom("Credit")==0)
                {
                    Response.Redirect("Apply_Trust.aspx");
                    return;
                }

                // Each of the three count queries replaces dv and fills the caption for state 3, 1
                // or 2 in turn.
                dv=DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_CompanyHonors where state=3 and  UserId="+this.Session["FrontUserId"].ToString(),"HR_CompanyHonors");
                HyperLink2.Text="已发布上网("+dv[0]["count2"].ToString()+")";
                dv=DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_CompanyHonors where state=1and  UserId="+this.Session["FrontUserId"].ToString(),"HR_CompanyHonors");
                HyperLink3.Text="审核中("+dv[0]["count2"].ToString()+")";
                dv=DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_CompanyHonors where state=2 and  UserId="+this.Session["FrontUserId"].ToString(),"HR_CompanyHonors");
                HyperLink4.Text="审核未通过("+dv[0]["count2"].ToString()+")";
           
                Label6.Text=dv2[0]["count1"].ToString();
                HyperLink2.NavigateUrl="Manage_Honors.aspx?State=3";
                HyperLink3.NavigateUrl="Manage_Honors.aspx?State=1";
                HyperLink4.NavigateUrl="Manage_Honors.aspx?State=2";

                if(ContactKey(Request.QueryString.AllKeys, "State"))
                {
                    // State 0 is a special case: it lists the member's rows whose enddate is at or
                    // before the current server time, formatted by DateTime.ToString, instead of
                    // filtering by state.
                    int state=int.Parse(Request.QueryString["State"].ToString());
                    if(state!=0)
                    {
                        FindCondition=" where HR_CompanyHonors.UserId="+this.Session["FrontUserId"].ToString()+" and state="+state.ToString();
                    }
                    else
                    {
                        FindCondition="where HR_CompanyHonors.UserId="+this.Session["FrontUserId"].ToString()+" and enddate<='"+DateTime.Now.ToString()+"'";
                    }
                    // The raw State text is escaped before it goes into the script. Under the key
                    // qjp, a second registration of the same key on one page is ignored.
                    string value = JsEncode(Request.QueryString["State"].ToString());
                    Page.ClientScript.RegisterStartupScript(this.GetType(),"qjp","<script>Change('"+value+"');</script>");

                }
                else
                {
                    // With no State in the query, the list defaults to state 3, the same filter
                    // HyperLink2 links to.
                    FindCondition=" where HR_CompanyHonors.UserId="+this.Session["FrontUserId"].ToString()+" and HR_CompanyHonors.state=3";
                }
                GridDataBind(FindCondition);
            }
            else
            {
                // On postbacks FindCondition is not rebuilt here, because the grid events reuse
                // the stored value. Only the Change call is registered again, since startup
                // scripts are registered afresh on each request.
                if(ContactKey(Request.QueryString.AllKeys, "State"))
                {
                    string value = JsEncode(Request.QueryString["State"].ToString());
                    Page.ClientScript.RegisterStartupScript(this.GetType(),"qjp","<script>Change('"+value+"');</script>");

                }
                else
                {
                    Page.ClientScript.RegisterStartupScript(this.GetType(),"qjp","<script>Change('3');</script>");
                }
            }
            if (dv!=null) dv.Dispose();
            if (dv2!=null) dv2.Dispose();

        }

    }
}
