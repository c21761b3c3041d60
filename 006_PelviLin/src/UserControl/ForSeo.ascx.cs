/*
 * Loads the SEO title addition, meta keywords and meta description for the class number in
 * SeoClassId into public fields that the control's markup can read. Page_Load fills them only on
 * the first request, from the first matching HR_SearchGood row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.UserControl
{
    public class ForSeo : System.Web.UI.UserControl
    {
        private string _SeoClassId;
        public string Sitetitle;
        public string MetaKeywords;
        public string MetaDescription;

        public string SeoClassId
        {
            get { return _SeoClassId; }
            set { _SeoClassId = value; }
        }

        private void GridDataBind()
        {
            string strSql;
            // SeoClassId must be set before Page_Load runs; null or non-numeric text makes
            // int.Parse throw.
            strSql = "select * from HR_SearchGood where SeoClassId=" + int.Parse(this.SeoClassId).ToString() + "";



            DataView dvUser = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_SearchGood");

            // With no matching row, the three fields keep their null defaults.
            if (dvUser.Count > 0)
            {
                this.Sitetitle = dvUser[0]["TitleAddWord"].ToString();
                this.MetaKeywords = dvUser[0]["MetaKeywords"].ToString();
                this.MetaDescription = dvUser[0]["MetaDescription"].ToString();
            }


        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                this.GridDataBind();
            }

        }
    }
}
