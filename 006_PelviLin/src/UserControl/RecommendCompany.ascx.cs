/*
 * Shows approved company users (State '4') as links, highest MemberType first, limited to
 * SelectRow rows. GridDataBind binds the company query to Repeater1 and reads the link settings
 * from the first HR_OperateInfor row. It then walks the items and the bound view side by side,
 * turning each item's Literal1 into a link and showing a badge in Literal2 or hiding it. Runs
 * once, from Page_Load on the first request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;

namespace PelviLin.UserControl
{
    public partial class RecommendCompany : System.Web.UI.UserControl
    {
        /// <summary>
        /// Passed to GetSubString with each item's existing Literal1 text when the link is built.
        /// </summary>
        private int _SelectLength = 0;

        public int SelectLength
        {
            set { _SelectLength = value; }
            get { return _SelectLength; }
        }

        /// <summary>
        /// Concatenated into the company query as its TOP count.
        /// </summary>
        private string _SelectRow;

        public string SelectRow
        {
            set { _SelectRow = value; }
            get { return _SelectRow; }
        }

        private void GridDataBind()
        {
            // Joins each company user to its HR_CompanyInfor row by UserId.
            string sql = "select top " + _SelectRow + "HR_CompanyUser.UserName,HR_CompanyUser.UserId,  HR_CompanyInfor.CompanyName  from HR_CompanyUser, HR_CompanyInfor where HR_CompanyUser.UserId=HR_CompanyInfor.userId and HR_CompanyUser.State='4'  order by HR_CompanyUser.MemberType desc";


            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_CompanyUser");


            Repeater1.DataSource = dv;
            Repeater1.DataBind();

            int i = 0;


            string sql5 = "select CreateHtml,TwoConfirm,TwoBack From HR_OperateInfor";
            DataView dv5 = DataSqlHelper.Instance.ExecuteDataView(sql5, "HR_OperateInfor");

            string htmxExt = "";

            // Local flag, set to "1" only when TwoConfirm is "1"; it then switches every link to
            // the TwoBack form.
            string CreateHtml = "";
            string TwoBack = "";
            if (dv5.Count > 0)
            {
                string create = dv5[0]["CreateHtml"].ToString();
                if (dv5[0]["CreateHtml"].ToString() == "1")
                {
                    htmxExt = ".html";

                }
                else
                {
                    htmxExt = ".aspx";
                }


                if (dv5[0]["TwoConfirm"].ToString() == "1")
                {
                    CreateHtml = dv5[0]["TwoConfirm"].ToString();
                    TwoBack = dv5[0]["TwoBack"].ToString();
                }
            }


            // Index i addresses both Repeater1.Items and dv, so this relies on the Repeater
            // creating one item per view row, in the same order.
            for (i = 0; i < Repeater1.Items.Count; i++)
            {
                Literal Literal12 = (Literal)Repeater1.Items[i].FindControl("Literal1");

                string GradURL = "";
                // One extra query per item reloads the user row to read MemberType.
                DataView dv1 = DataSqlHelper.Instance.ExecuteDataView("select  * from HR_CompanyUser where Userid=" + dv[i]["Userid"].ToString(), "HR_CompanyUser");

              

                if (CreateHtml == "1")
                {
                    GradURL = "http://" + dv[i]["UserName"].ToString() + TwoBack;
                    

                }
                else
                {
                    GradURL = dv[i]["UserName"].ToString() + htmxExt;               

                }

                // Literal1 already holds the bound text; it becomes the link caption after
                // GetSubString and HTML encoding.
                Literal12.Text = "<a href='" + HttpUtility.HtmlAttributeEncode(GradURL) + "'class='a02' target='_blank' >" + HttpUtility.HtmlEncode(CommonService.Instance.GetSubString(Literal12.Text.ToString(), SelectLength)) + "</a>";

                Literal Literal2 = (Literal)Repeater1.Items[i].FindControl("Literal2");
                // MemberType "2" shows the trust badge; any other value hides Literal2.
                if (dv1[0]["MemberType"].ToString() == "2")
                {
                    Literal2.Text = "<image src='../images/small_list_trust.gif'>";
                }
                else
                {
                    Literal2.Visible = false;
                }
            }
            // dv is disposed only after the loop, since the loop reads dv[i].
            if (null != dv)
            {
                dv.Dispose();
            }
            if (null != dv5)
            {
                dv5.Dispose();
            }

        }


        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                GridDataBind();
            }
        }
    }
}
