/*
 * Lists published news from class 3 and all of its descendant classes, newest first, with an
 * optional title filter from the KeyWord query value. GetChildS collects the class ids
 * recursively, and SelectData joins them into an IN list, binds the grid, sets each row's link and
 * shows Panel1 only when class 3 has direct subclasses. Paging rebinds the list and also refreshes
 * the two AutoNewWare controls.
 */
using System;
using System.Data;
using System.Collections;
using JalneMex.Web.UI.WebControls;
using Quatalin.SystemManage.Controls;
using Quatalin.SystemManage.SqlHelper;
using PelviLin.PririVik_Base;

namespace PelviLin.news
{
    public partial class Price : FrontPage
    {
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            SelectData();
            AutoNewWare1.GridDataBind();
            AutoNewWare2.GridDataBind();
        }

        /// <summary>
        /// Collects class ids depth-first into childList. The parent id is added only when the list
        /// is empty, so only the top-level call seeds it. For example, if class 3 has children 5
        /// and 7 and class 5 has child 9, the list becomes [3, 5, 9, 7]. Each child costs one extra
        /// query to count its own children before the method recurses into it.
        /// </summary>
        private void GetChildS(string parentId, ArrayList childList)
        {
            if (childList == null)
                childList = new ArrayList();
            if (childList.Count == 0)
                childList.Add(parentId.ToString());

            string sql = "select * from HR_NewsClass where ParentID=" + parentId.ToString() + "";
            DataView temp1 = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_NewsClass");
            for (int i = 0; i < temp1.Count; i++)
            {
                childList.Add(temp1[i]["Id"].ToString());
                sql = "select * from HR_NewsClass where ParentID=" + temp1[i]["Id"].ToString() + "";
                int count = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_NewsClass").Count;
                if (count > 0)
                {
                    GetChildS(temp1[i]["Id"].ToString(), childList);
                }
            }
            if (temp1 != null) { temp1.Dispose(); }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Change(Price);</script>");
                // Selects "Price" in the header's DropDownList1 so the shared header matches this
                // page.
                System.Web.UI.WebControls.DropDownList ddl = (System.Web.UI.WebControls.DropDownList)Header1.FindControl("DropDownList1");
                ddl.SelectedValue = "Price";
                SelectData();
            }
        }

        private void SelectData()
        {
            SeoQuery("10");

            ArrayList list1 = new ArrayList();
            string NewsClassId = "3";
            GetChildS(NewsClassId, list1);
            string condition1 = "";
            // Joins the ids with commas. With the example list above, condition1 becomes
            // "3,5,9,7".
            for (int i = 0; i < list1.Count; i++)
            {
                if (i == 0)
                {
                    condition1 = list1[i].ToString();
                }
                else
                {
                    condition1 = condition1 + "," + list1[i].ToString();
                }
            }
            string sql = "";
            // Rows with state 1 or 2 are excluded, and the results are newest BeginDate first.
            sql = "select * from HR_NewsInfor where state not in(1,2) and NewsClassId in (" + condition1 + ") order by BeginDate desc";
            if (ContactKey(Request.QueryString.AllKeys, "KeyWord"))
            {
                // The keyword is kept in ViewState through KeyWord, and its single quotes are
                // doubled before it is put into the LIKE pattern.
                KeyWord = Request.QueryString["KeyWord"].ToString();
                sql = "select * from HR_NewsInfor where state not in(1,2) and NewsClassId in (" + condition1 + ") and HR_NewsInfor.NewsTitle like '%" + KeyWord.Replace("'", "''") + "%'order by BeginDate desc";
            }
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_NewsInfor");
            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();
            for (int i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                System.Web.UI.WebControls.Label Label2 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label2");
                System.Web.UI.WebControls.HyperLink HyperLink1 = (System.Web.UI.WebControls.HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                // Builds each row's link from the text in Label2 followed by HRhtml.
                HyperLink1.NavigateUrl = "/News/" + Label2.Text.ToString() + HRhtml;
            }
            //***********************检查是否存在子类****************************
            dv = DataSqlHelper.Instance.ExecuteDataView("Select * from HR_NewsClass where ParentID=3", "HR_NewsClass");
            // Checks only the direct subclasses of class 3, not the full list built by GetChildS.
            if (dv.Count > 0)
            {
                Panel1.Visible = true;
            }
            else
            {
                Panel1.Visible = false;
            }
            //***********************检查是否存在子类****************************
            if (dv != null) { dv.Dispose(); }
        }

        /// <summary>
        /// Backed by ViewState, so the value survives postbacks on this page, and it reads as an
        /// empty string until it is set.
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
    }
}
