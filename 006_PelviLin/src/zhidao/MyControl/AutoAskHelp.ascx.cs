/*
 * Lists the newest help entries of one class as links. On the first request it selects the top
 * SelectRow HR_HelpInfor rows for HelpClassID, newest AddDate first. It appends one <li> per row
 * to Literal1, each linking to /Help/Help.aspx with the row's HelpClassId and showing the Name
 * shortened to SelectLength.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;

using JalneMex.Service;

using Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;

namespace PelviLin.zhidao.MyControl
{
    public partial class AutoAskHelp : System.Web.UI.UserControl
    {
        private string _HelpClassID;
        public string HelpClassID
        {
            get { return _HelpClassID; }
            set { _HelpClassID = value; }
        }
        private string _SelectRow;
        public string SelectRow
        {
            get { return _SelectRow; }
            set { _SelectRow = value; }
        }
        /// <summary>
        /// Passed to GetSubString as the length for each Name; being an int, it is 0 unless the
        /// host page sets it.
        /// </summary>
        private int _SelectLength;
        public int SelectLength
        {
            get { return _SelectLength; }
            set { _SelectLength = value; }
        }

        #region "绑定数据源sql"
        private void GridDataBind()
        {
            string sql = "";
            // Both _SelectRow and _HelpClassID are spliced in as raw text, so they must be numeric
            // strings for the query to run.
            sql = "select top " + _SelectRow + " * from HR_HelpInfor where   HelpClassId=" + _HelpClassID + "   order by AddDate desc";
            DataView myv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_HelpInfor");
            int etr = 0;
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select CreateHtml From HR_OperateInfor", "HR_OperateInfor");
            if (dv.Count > 0)
            {
                if (dv[0]["CreateHtml"].ToString() == "1")
                {
                }
            }
            JalneMex.Service.JudgeFunction com = new JalneMex.Service.JudgeFunction();
            string str = "";
            // Text is appended, so items follow query order after whatever Literal1 already held;
            // with no rows Literal1 is left unchanged.
            for (etr = 0; etr < myv.Count; etr++)
            {
                str = "/Help/Help.aspx?ClassId=" + myv[etr]["HelpClassId"].ToString();
                this.Literal1.Text = this.Literal1.Text + "<li>·<a href='" + str + "' target='_blank' class='a02' >" +SystemControls.SqlHelper.CommonService.Instance.GetSubString(myv[etr]["Name"].ToString(), SelectLength) + "</a></li>"; ;

            }
            if (myv != null)
                myv.Dispose();
            if (dv != null)
                dv.Dispose();
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                GridDataBind();
            }
        }
    }
}
