/*
 * Fills the bluesky template's company page for the CompanyId inherited from Page01. Page_Load
 * registers a startup script calling Change(Company) on every request, and on the first request
 * SelectData reads the HR_CompanyInfor row whose userId equals CompanyId and sets the intro, the
 * picture and the HTML-encoded company name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;

namespace PelviLin.template.bluesky
{
	/// <summary>
	/// Company 的摘要说明。
	/// </summary>
	public class Company : Page01
	{
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Label Label1;
		protected JalneMex.Web.UI.WebControls.EzLabel.MuliteLabel MuliteLabel1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
            ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Company);</script>");
            if (!this.IsPostBack)
            {
                SelectData();
            }
		}

		private void SelectData()
		{
            string sql = "select * from HR_CompanyInfor where HR_CompanyInfor.userId=" + CompanyId.ToString();
			DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_companyInfor");
			// With no matching row, the three controls keep their markup values.
			if (dv.Count>0)
			{
                MuliteLabel1.Text = dv[0]["ComanyIntro"].ToString();
				// Falls back to /images/nopic3.gif when the image name is database null or an
				// empty string.
				if (dv[0]["CompanyImageName"] != System.DBNull.Value && dv[0]["CompanyImageName"].ToString()!="")
				{
					Image1.ImageUrl = "/UploadFiles/Company/" + dv[0]["CompanyImageName"].ToString();
				}
				else
				{
					Image1.ImageUrl = "/images/nopic3.gif";
				}
				Label1.Text = HttpUtility.HtmlEncode(dv[0]["CompanyName"].ToString());
			}
			//释放资源
			if (dv != null)
				dv.Dispose();    
		}

		#region Web 窗体设计器生成的代码
		#endregion
	}
}
