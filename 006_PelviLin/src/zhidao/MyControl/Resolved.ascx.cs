/*
 * Builds a list of resolved questions as HTML list items in Literal1. GridDataBind first takes the
 * link extension from the first HR_OperateInfor row. It then loads up to SelectRow questions in
 * state 3 or 4 with IsResolved set, joined to their class name and ordered by BeginDate ascending.
 * For each row it appends one item linking to the question and its class list. Called from
 * Page_Load on the first request only.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;

namespace PelviLin.zhidao.MyControl
{
    public partial class Resolved : System.Web.UI.UserControl
    {

        /// <summary>
        /// Passed to GetSubString with each question title.
        /// </summary>
        private int _SelectLength = 0;

        public int SelectLength
        {
            set { _SelectLength = value; }
            get { return _SelectLength; }
        }

        /// <summary>
        /// Concatenated as the TOP count of the question query.
        /// </summary>
        private string _SelectRow;

        public string SelectRow
        {
            set { _SelectRow = value; }
            get { return _SelectRow; }
        }

        private void GridDataBind()
        {
            string sql = "";

            sql = "select CreateHtml From HR_OperateInfor";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_OperateInfor");

            string htmxExt = "";
            // CreateHtml "1" gives ".html", any other value ".aspx"; with no rows the extension
            // stays empty.
            if (dv.Count > 0)
            {
                string create = dv[0]["CreateHtml"].ToString();
                if (dv[0]["CreateHtml"].ToString() == "1")
                {
                    htmxExt = ".html";

                }
                else
                {
                    htmxExt = ".aspx";
                }
            }
            if (null != dv)
            {
                dv.Dispose();
            }         

            DataView myview = DataSqlHelper.Instance.ExecuteDataView("select top " + _SelectRow + "HR_AskInfor.AskId,HR_AskInfor.UserId,HR_AskInfor.BigId,HR_AskInfor.AskTitle,HR_AskInfor.State,HR_AskInfor.Add_Cents,HR_AskClass.Name as ClassName  from HR_AskInfor,HR_AskClass  where HR_AskInfor.BigId= HR_AskClass.ID and HR_AskInfor.State in(3,4) and HR_AskInfor.IsResolved=1 order by HR_AskInfor.BeginDate  ", "HR_AskInfor");

            int i = 0;
            string url = "";
            for (i = 0; i < myview.Count; i++)
            {
                // Example: AskId 42 with CreateHtml "1" gives "/zhidao/Ask_Detail/42.html"; the
                // class link uses BigId the same way under "/zhidao/AskClassList/1/".
                url = "/zhidao/Ask_Detail/" + myview[i]["AskId"].ToString() + htmxExt;

                // Appends rather than assigns, so any text Literal1 already holds stays in front
                // of the items. Titles and class names are HTML-encoded, and URLs are
                // attribute-encoded.
                Literal1.Text = Literal1.Text + " <li>·<a href='" + HttpUtility.HtmlAttributeEncode(url) + "' target='_blank' >" + HttpUtility.HtmlEncode(CommonService.Instance.GetSubString(myview[i]["AskTitle"].ToString(), SelectLength)) + "</a><span><a href='/zhidao/AskClassList/1/" + HttpUtility.HtmlAttributeEncode(myview[i]["BigId"].ToString()) + htmxExt + "' target='_blank'>[" + HttpUtility.HtmlEncode(myview[i]["ClassName"].ToString()) + "]</a></span></li>";

            }
            // Disposed only after the loop, which reads myview[i] on every pass.
            if (null != myview)
            {
                myview.Dispose();
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // On a postback no query runs, so the list is not rebuilt.
            if (!this.Page.IsPostBack)
            {
                GridDataBind();
            }

        }
    }
}
