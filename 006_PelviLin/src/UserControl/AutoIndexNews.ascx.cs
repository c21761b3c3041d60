/*
 * Renders news-category links into Literal1 on the first request. CreateHtml in HR_OperateInfor
 * picks the link suffix. Up to SelectRow categories are read: those under NewsClassID, or under
 * parents 1, 2 and 3 when it is "0". Each row becomes an li anchor whose name is shortened to
 * SelectLength by CommonService.GetSubString. The properties must be set before Page_Load runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Data;
using Quatalin.SystemManage.SqlHelper;
using PelviLin.PririVik_Base;
using SystemControls.SqlHelper;
using System.Data.SqlClient;



namespace PelviLin.UserControl
{
    public class AutoIndexNews : System.Web.UI.UserControl
    {
        private string _NewsClassID = "0";
        private int _SelectLength;
        private string _SelectRow;
        protected Literal Literal1;
        
        public string NewsClassID
        {
            set { _NewsClassID = value; }
            get { return _NewsClassID; }
        }

        public int SelectLength
        {
            set
            {
                _SelectLength = value;
            }
            get
            {
                return _SelectLength;
            }
        }

        public string SelectRow
        {
            set
            {
                _SelectRow = value;
            }
            get
            {
                return _SelectRow;
            }
        }
        private void GridDataBind()
        {
            string sql10 = "select CreateHtml From HR_OperateInfor";
            DataView defaultset10 = DataSqlHelper.Instance.ExecuteDataView(sql10, "HR_OperateInfor");
            // With no settings row, extra stays empty and links have no suffix, for example
            // /NewsList/7.
            string extra = "";
            if (defaultset10.Count > 0)
            {
                if (defaultset10[0]["CreateHtml"].ToString() == "1")
                {
                    extra = ".html";
                }
                else
                {
                    extra = ".aspx";
                }
            }
            if (defaultset10 != null)
            {
                defaultset10.Dispose();
            }

            JalneMex.Service.JudgeFunction JFun = new JalneMex.Service.JudgeFunction();
            DataView dataview = new DataView();
            if (NewsClassID == "0")
            {
                // SelectRow is written directly after top, so it must hold a row count.
                dataview = DataSqlHelper.Instance.ExecuteDataView("select top " + _SelectRow + "ID,Name  from HR_NewsClass  where ParentID in(1,2,3) order by ClassSort ", "HR_NewsClass");
            }
            else
            {
                dataview = DataSqlHelper.Instance.ExecuteDataView("select top " + _SelectRow + "ID,Name  from HR_NewsClass  where ParentID=" + NewsClassID + " order by ClassSort ", "HR_NewsClass");
            }
            int i = 0;
            string mylinkaddress = "";
            // Cleared first so the list is rebuilt rather than appended to.
            Literal1.Text = "";
            for (i = 0; i < dataview.Count; i++)
            {
                Literal1.Text = Literal1.Text + "  <li>";
                // Category ID 7 with CreateHtml "1" gives /NewsList/7.html.
                mylinkaddress = "/NewsList/" + dataview[i]["ID"].ToString() + extra;

                Literal1.Text = Literal1.Text + "<a href='" + mylinkaddress.ToString() + "' target='_blank' >" + CommonService.Instance.GetSubString(dataview[i]["Name"].ToString(), SelectLength) + "</a></li>";
            }
            if (dataview != null)
            {
                dataview.Dispose();
            }


        }


        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request builds the list; on postback Literal1 keeps its text through
            // view state.
            if (!Page.IsPostBack)
            {
                GridDataBind();
            }
        }
    }
}
