/*
 * Help page that shows help entries newest first in EzBaseDataGrid1 and help categories in
 * DataList1. On the first request, a ClassId query value sets the inherited FindCondition to a
 * WHERE on HelpClassId. Without it, FindCondition keeps whatever value FrontPage gives it.
 * ContactKey also comes from FrontPage.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Web.UI.WebControls ;
using PelviLin.PririVik_Base;
using Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;
namespace PelviLin.help
{
    public class Help : FrontPage
    {
        protected DataList DataList1;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected PelviLin.Include.Footer Footer1;
        protected HtmlForm form1;
        protected PelviLin.Include.WareHead WareHead1;

        private void GridDataBind(string condition)
        {
           // condition sits between the table name and order by, so it must be empty or begin with
           // where.
           string sqlString = "select * from HR_HelpInfor " + condition + " order by addDate desc";
            DataView defaultset = DataSqlHelper.Instance.ExecuteDataView(sqlString, "HR_HelpInfor");
            EzBaseDataGrid1.DataSource = defaultset;
            EzBaseDataGrid1.DataBind();
            if (defaultset != null)
            {
                defaultset.Dispose();
            }
        }

        private void GridDataBind2()
        {
            string sqlString = "select * from HR_HelpClass order by ClassSort ";
            DataView defaultset = DataSqlHelper.Instance.ExecuteDataView(sqlString, "HR_HelpClass");
            DataList1.DataSource = defaultset;
            DataList1.DataBind();

            if (defaultset != null)
            {
                defaultset.Dispose();
            }

        }




        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request.QueryString.Count > 0)
                {

                    if (ContactKey(Request.QueryString.AllKeys, "ClassId"))
                    {
                        // ?ClassId=4 becomes "where HR_HelpInfor.HelpClassId=4"; int.Parse throws
                        // FormatException for a non-numeric value.
                        FindCondition = "where HR_HelpInfor.HelpClassId=" + int.Parse(Request.QueryString["ClassId"].ToString()).ToString();
                    }
                }
                // Both lists are bound only on the first request and rely on view state after
                // postback.
                GridDataBind(FindCondition);
                GridDataBind2();

            }
        }
    }
}
