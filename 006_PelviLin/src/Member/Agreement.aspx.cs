/*
 * Shows the AdContent text from the first HR_BaseInfor row in TextBox1, but only on the first
 * request; on postbacks the box keeps whatever its view state holds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.Member{
    public partial class Agreement : PelviLin.PririVik_Base.FrontPage{
        protected void Page_Load(object sender, EventArgs e){
            if(!Page.IsPostBack){
                DataView dv = DataSqlHelper.Instance.ExecuteDataView("select AdContent From HR_BaseInfor", "HR_BaseInfor");
                // An empty result set or an empty AdContent leaves TextBox1 with its markup
                // default.
                if(dv.Count > 0 && dv[0]["AdContent"].ToString() != ""){
                    TextBox1.Text = dv[0]["AdContent"].ToString();
                }
            }
        }
    }
}
