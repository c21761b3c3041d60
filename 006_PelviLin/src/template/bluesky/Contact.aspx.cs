using System;
using System.Data;
using System.Web.UI;

namespace PelviLin.template.bluesky
{
	/// <summary>
	/// 联系我们
	/// </summary>
	public class Contact : Page01
	{
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel5;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel6;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel7;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

		/// <summary>
		/// The script key "qjp" with this page type registers the script once per response.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//颜色
			this.ClientScript.RegisterStartupScript(this.GetType(),"qjp","<script>Change(Contact);</script>");

			if (!Page.IsPostBack)
			{
				SelectData();
			}
		}

		
		private void SelectData()
		{
			// CompanyId is inherited from Page01, and the query expects one row per UserId.
			string sql="select * from HR_CompanyInfor where UserId="+CompanyId.ToString();
			DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql,"HR_CompanyInfor");

			// dv[0] requires at least one row; a company with no HR_CompanyInfor row makes this
			// throw.
			string website=dv[0]["Website"].ToString();
			// Encoding makes any markup stored in the website field display as plain text.
			this.HyperLink1.Text=System.Web.HttpUtility.HtmlEncode(website);
			// The prefix check ignores case, and any value without one of the two schemes stays as
			// unlinked text.
			if(website.StartsWith("http://",StringComparison.OrdinalIgnoreCase)||website.StartsWith("https://",StringComparison.OrdinalIgnoreCase))
			{
				this.HyperLink1.NavigateUrl=website;
			}

			((JalneMex.Web.UI.WebControls.EzPanel.BasePanel)this.SystemPanel1).Dt=dv.Table;
			((JalneMex.Web.UI.WebControls.EzPanel.BasePanel)this.SystemPanel1).Retrieve();

			if(dv!=null)
				dv.Dispose();
		}
	}
}
