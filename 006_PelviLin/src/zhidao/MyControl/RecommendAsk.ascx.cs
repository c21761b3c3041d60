/*
 * Builds a list of asks with State 4 as HTML inside Literal1 on the first request. It first reads
 * CreateHtml from the first row of HR_OperateInfor to pick the link extension. It then queries
 * asks joined to their class names and appends one list item per row, with a detail link and a
 * class-list link. SelectRow and SelectLength must be set before Page_Load runs.
 */
namespace PelviLin.zhidao.MyControl
{
    using Quatalin.SystemManage.SqlHelper;
    using System;
    using System.Data;

    public class RecommendAsk : System.Web.UI.UserControl
    {
        private int _SelectLength;
        private string _SelectRow;
        protected System.Web.UI.WebControls.Literal Literal1;

        private void GridDataBind()
        {
            string strSQL = "select CreateHtml From HR_OperateInfor";
            DataView dataView = DataSqlHelper.Instance.ExecuteDataView(strSQL, "HR_OperateInfor");
            string str2 = "";
            // A CreateHtml of "1" gives ".html" and any other value gives ".aspx"; with no rows,
            // str2 stays empty and the links get no extension.
            if (dataView.Count > 0)
            {
                if (dataView[0]["CreateHtml"].ToString() == "1")
                {
                    str2 = ".html";
                }
                else
                {
                    str2 = ".aspx";
                }
            }
            if (dataView != null)
            {
                dataView.Dispose();
            }
            // SelectRow is inserted as raw text right after "top" to cap the row count, and rows
            // are ordered by BeginDate ascending.
            DataView dataView2 = DataSqlHelper.Instance.ExecuteDataView("select top " + this._SelectRow + "HR_AskInfor.AskId,HR_AskInfor.UserId,HR_AskInfor.AskTitle,HR_AskInfor.State,HR_AskInfor.BigId,HR_AskInfor.Add_Cents,HR_AskClass.Name as ClassName  from HR_AskInfor,HR_AskClass  where HR_AskInfor.BigId= HR_AskClass.ID and HR_AskInfor.State=4 order by HR_AskInfor.BeginDate  ", "HR_AskInfor");
            for (int i = 0; i < dataView2.Count; i++)
            {
                // Items are appended to Text, so any existing content of the literal stays in
                // front of them.
                this.Literal1.Text = this.Literal1.Text + "  <li>";
                string[] textArray1 = new string[] { "/zhidao/Ask_Detail/", dataView2[i]["AskId"].ToString(), str2 };
                string str = string.Concat(textArray1);
                // The title is cut by GetSubString to SelectLength and then HTML-encoded; for
                // example, AskId 12 with extension ".html" links to /zhidao/Ask_Detail/12.html.
                this.Literal1.Text = this.Literal1.Text + " ·<a href='" + str + "' target='_blank' >" + System.Web.HttpUtility.HtmlEncode(SystemControls.SqlHelper.CommonService.Instance.GetSubString(dataView2[i]["AskTitle"].ToString(), this.SelectLength)) + "</a><span><a href='/zhidao/AskClassList/1/" + dataView2[i]["BigId"].ToString() + str2 + "' target='_blank'>[" + System.Web.HttpUtility.HtmlEncode(dataView2[i]["ClassName"].ToString()) + "]</a></span></li>";
            }
            if (dataView2 != null)
            {
                dataView2.Dispose();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Builds the list only on the first request, not on postbacks.
            if (!base.Page.IsPostBack)
            {
                this.GridDataBind();
            }
        }

        public int SelectLength
        {
            get
            {
                return this._SelectLength;
            }
            set
            {
                this._SelectLength = value;
            }
        }

        public string SelectRow
        {
            get
            {
                return this._SelectRow;
            }
            set
            {
                this._SelectRow = value;
            }
        }
    }
}
