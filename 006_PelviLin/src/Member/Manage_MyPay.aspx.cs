/*
 * Shows the signed-in member's payment orders from HR_PayOrderInfor. On the first load it counts
 * the member's rows for the link text, saves a WHERE clause keyed on the session user in
 * FindCondition, and binds the grid newest first. Grid paging binds again with that saved clause.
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
using JalneMex.Data;
using JalneMex.Service;
using PelviLin.HRb2b_Base;


using Quatalin.SystemManage.SqlHelper;
namespace PelviLin.Member
{
    public class Manage_MyPay : PelviLin.PririVik_Base.MemberPage
    {
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected HyperLink HyperLink2;


        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            // Binds again with FindCondition, the clause that Page_Load sets on the first load.
            GridDataBind(FindCondition);
        }
        private void GridDataBind(string condition)
        {
            // The condition must begin with a space, as in " where ...". An empty string lists
            // every row. Rows are sorted by Id, descending.
            string SelectCommand = "select * from  HR_PayOrderInfor" + condition + " order by HR_PayOrderInfor.Id desc";
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(SelectCommand, "HR_PayOrderInfor");
            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!Page.IsPostBack)
            {
                // Session["FrontUserId"] must be set here, because calling ToString() on a null
                // entry throws a NullReferenceException.
                string SelectCommandAsk = "select  count(*) as count1 from HR_PayOrderInfor where UserId=" + Session["FrontUserId"].ToString();
                DataView dv = new DataView();
                dv = DataSqlHelper.Instance.ExecuteDataView(SelectCommandAsk, "HR_AskCollection");
                // count(*) without grouping always returns one row, so reading row 0 directly
                // works even when the user has no orders, giving "(0)".
                HyperLink2.Text = "账单数目(" + dv[0]["count1"].ToString() + ")";


                FindCondition = " where HR_PayOrderInfor.UserId=" + Session["FrontUserId"].ToString() + "";
                GridDataBind(FindCondition);
                if (dv != null) { dv.Dispose(); }
            }
        }
    }
}
