/*
 * Renders a points ranking of HR_CompanyUser accounts in state 3 or 4 as table rows in Literal1.
 * On first load GridDataBind fetches the top SelectRow users by AccountCent and appends one tr per
 * user with HTML-encoded rank, name and points and a blank cell between them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.zhidao.MyControl
{
	/// <summary>
	///		AskTotalCents 的摘要说明。
	/// </summary>
	public class AskTotalCents : System.Web.UI.UserControl
	{
        // 声明是否显示列表的变量
        private string _SelectRow;
        protected System.Web.UI.WebControls.Literal Literal1;
     
		/// <summary>
		/// 显示列表的属性
		/// </summary>
        public string SelectRow
        {
            get
            {
                return _SelectRow;
            }

            set
            {
                _SelectRow = value;
            }
        }
       
        /// <summary>
        /// 绑定数据
        /// </summary>
        private void GridDataBind()
        {
           // PriceOrder is one plus the number of users with more points, counted over all users
           // and not only states 3 and 4. Ties share a rank, so points 90, 80, 80, 70 give ranks
           // 1, 2, 2, 4.
           string sql = " select top " + _SelectRow +
                " a.UserName,a.UserId, a.AccountCent ,(select count(*)+1  from HR_CompanyUser b where b.AccountCent>a.AccountCent ) as PriceOrder from HR_CompanyUser a where  a.State in(3,4)  order by a.AccountCent desc";
           
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_CompanyUser");
         
           for (int i = 0; i < dv.Count; i++)
           {
               // Only tr elements are produced here, appended to whatever Literal1 already holds.
               Literal1.Text = Literal1.Text +
                   "<tr><td>" + HttpUtility.HtmlEncode(dv[i]["PriceOrder"].ToString()) + "</td><td class='font_blue14px'>" + HttpUtility.HtmlEncode(dv[i]["UserName"].ToString()) + "</td><td>&nbsp;</td><td>" + HttpUtility.HtmlEncode(dv[i]["AccountCent"].ToString()) + "</td></tr>";
           }

           if (dv != null)
               dv.Dispose();  
        }
      

		protected void Page_Load(object sender, System.EventArgs e)
		{
	
			if (!Page.IsPostBack)
			{
                GridDataBind();
			}
		}
	}
}
