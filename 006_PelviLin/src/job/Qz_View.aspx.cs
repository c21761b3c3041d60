using System;
using System.Data;
using System.Data.SqlClient;
using PelviLin.PririVik_Base;
using Quatalin.SystemManage.SqlHelper;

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
                DataSet ds = new DataSet();
                if (ContactKey(Request.QueryString.AllKeys, "PersonId") && int.TryParse(Request.QueryString["PersonId"], out personId))
                {
                    SqlCommand command = (SqlCommand)DataSqlHelper.Instance.GetCommand(DataSqlHelper.Instance.GetConnection(), "select * from HR_PersonUser where State in(3,4) and PersonId=@PersonId");
                    command.Parameters.AddWithValue("@PersonId", personId);
                    DataSqlHelper.Instance.GetDataAdapter(command).Fill(ds);
                    DataSqlHelper.Instance.DiposeConnection(command.Connection);
                }
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    SystemPanel1.Dt = ds.Tables[0];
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
