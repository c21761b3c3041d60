/*
 * Shows the list of published news items in one fixed news class and in all classes below it, with
 * an optional title keyword taken from the query string. SelectData looks up that class by name
 * and has GetChildS walk the class tree to collect ids. It then queries the news rows, binds them
 * to the paging grid and rewrites each row's link. Page_Load binds only on the first request;
 * later page changes rebind through the grid's navigate event, which repeats the same lookup and
 * query.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Service;

namespace PelviLin.news
{
    public class TechNews : PelviLin.PririVik_Base.FrontPage
    {
        protected PelviLin.UserControl.AutoNewWare AutoNewWare1;
        protected PelviLin.UserControl.AutoNewWare AutoNewWare2;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected PelviLin.Include.Footer Footer1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected PelviLin.Include.Header Header1;
        protected PelviLin.UserControl.WareClassForPrice WareClassForPrice1;

        /// <summary>
        /// Kept in ViewState so it survives postbacks; reads as an empty string when nothing has
        /// been stored yet.
        /// </summary>
        public string KeyWord
        {
            get
            {
                return ViewState["KeyWord"] == null ? "" : ViewState["KeyWord"].ToString();
            }
            set
            {
                ViewState["KeyWord"] = value;
            }
        }

        #region Event

        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            // Paging rebuilds the whole list, including the class tree and the keyword filter,
            // since no data is kept between requests.
            SelectData();
        }

        //查找子栏目
        private void GetChildS(string parentId, ArrayList childList)
        {
            // This new list is local to the call, so results only reach the caller when it passes
            // its own list in.
            if (childList == null)
            {
                childList = new ArrayList();
            }
            // Only the first call seeds the list with the starting id; recursive calls find it
            // non-empty and add children only.
            if (childList.Count == 0)
            {
                childList.Add(parentId.ToString());
            }
            string sql_level = "select * from HR_NewsClass where ParentID=" + parentId.ToString();

            DataView dv_level = DataSqlHelper.Instance.ExecuteDataView(sql_level, "HR_NewsClass");
            for (int kk = 0; kk < dv_level.Count; kk++)
            {
                // The walk is depth first, each child added before its own children; for class 5
                // with children 7 and 9, and 12 under 7, the list becomes 5, 7, 12, 9.
                childList.Add(dv_level[kk]["Id"].ToString());

                sql_level = "select * from HR_NewsClass where ParentID=" + dv_level[kk]["Id"].ToString();
                // A second query checks for grandchildren before recursing, so leaf classes cost
                // no further recursive call.
                if (DataSqlHelper.Instance.ExecuteDataView(sql_level, "HR_NewsClass").Count > 0)
                {
                    GetChildS(dv_level[kk]["Id"].ToString(), childList);
                }
            }
            if (dv_level != null)
            {
                dv_level.Dispose();
            }
        }
        #endregion
        #region Web Event
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so the client-side Change call and the
            // header selection below are reapplied each time.
            ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Tech);</script>");
            DropDownList mddl = (DropDownList)Header1.FindControl("DropDownList1");
            mddl.SelectedValue = "Tech";
            if (!Page.IsPostBack)
            {
                SelectData();
            }
        }
        private void SelectData()
        {
            ArrayList mlist = new ArrayList();

            string sql = "";
            // The root class is found by its exact stored name; only the first matching row is
            // used.
            DataView dvsss = DataSqlHelper.Instance.ExecuteDataView("select * from HR_NewsClass where name='技术资料'", "HR_NewsClass");
            if (dvsss.Count > 0)
            {
                GetChildS(dvsss[0]["id"].ToString(), mlist);
                // The price control receives the root class id, not the whole list of descendant
                // ids.
                WareClassForPrice1.NewsClassID = dvsss[0]["id"].ToString();
            }
            string myNewsClassID = "";
            // Joins the collected ids into a comma list for the IN clause, for example 5,7,12,9.
            for (int i = 0; i < mlist.Count; i++)
            {
                if (i == 0)
                {
                    myNewsClassID = mlist[i].ToString();
                }
                else
                {
                    myNewsClassID = myNewsClassID + "," + mlist[i].ToString();
                }
            }

            // Rows whose state is 1 or 2 are left out; the newest BeginDate comes first.
            sql = "select * from HR_NewsInfor where state not in(1,2) and NewsClassId in (" + myNewsClassID + ") order by BeginDate desc";

            if (ContactKey(Request.QueryString.AllKeys, "KeyWord"))
            {
                KeyWord = Request.QueryString["KeyWord"].ToString();
                // Single quotes in the keyword are doubled before it is placed inside the LIKE
                // pattern, which matches the keyword anywhere in the title.
                sql = "select * from HR_NewsInfor where state not in(1,2) and NewsClassId in (" + myNewsClassID + ") and HR_NewsInfor.NewsTitle like '%" + KeyWord.Replace("'", "''") + "%'order by BeginDate desc";
            }
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_NewsInfor");
            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();
            int mrowid = 0;
            mrowid = 0;
            for (mrowid = 0; mrowid < EzBaseDataGrid1.Items.Count; mrowid++)
            {
                // Label2 in each row holds the news id that the link is built from.
                Label mlable_newsid = (Label)EzBaseDataGrid1.Items[mrowid].FindControl("Label2");
                HyperLink mlink = (HyperLink)EzBaseDataGrid1.Items[mrowid].FindControl("HyperLink1");
                mlink.NavigateUrl = "/News/" + mlable_newsid.Text.ToString() + HRhtml;
            }
            if (dv != null)
            {
                dv.Dispose();
            }
        }  
   
        #endregion
    }
}
