/*
 * Shows one job seeker's details from HR_PersonUser, looked up by the PersonId query value and
 * limited to State 3 or 4. A missing, non-numeric or unmatched id hides SystemPanel1 and shows
 * Label1 instead. Everything is done on first load only, so a postback keeps the bound values from
 * view state.
 */
using System;
using System.Data;
using PelviLin.PririVik_Base;

namespace PelviLin.job
{
    /// <summary>
    /// 求职信息详细页：/SeekJobView/{id}
    /// </summary>
    public class Qz_View : FrontPage
    {
        protected UserControl.AutoNews AutoNews1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel5;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel6;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel7;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel8;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel9;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel10;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel11;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel12;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel13;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel14;
        protected Include.Footer Footer1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Include.Header Header1;
        protected System.Web.UI.WebControls.Label Label1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                int personId;
                // Starts as an empty table, so the Rows.Count check below is safe when no query
                // runs.
                DataTable person = new DataTable();
                // TryParse rejects a non-numeric id without throwing, which sends the request to
                // the hidden-panel branch.
                if (ContactKey(Request.QueryString.AllKeys, "PersonId") && int.TryParse(Request.QueryString["PersonId"], out personId))
                {
                    // This is the same State filter that SellDetail applies to listings.
                    person = Query("select * from HR_PersonUser where State in(3,4) and PersonId=@p0", personId);
                }
                if (person.Rows.Count > 0)
                {
                    SystemPanel1.Dt = person;
                    SystemPanel1.Retrieve();
                }
                else
                {
                    SystemPanel1.Visible = false;
                    Label1.Visible = true;
                }
            }
        }
    }
}
