/*
 * Renders the oldest open questions, those with State 3 or 4 and IsResolved 0, as <li> items
 * appended to Literal1, each with its top-level category. On the first request it reads
 * HR_OperateInfor to choose the .html or .aspx link extension. It then queries up to SelectRow
 * questions ordered by BeginDate and runs one count query per question to show its number of
 * answers. The host sets SelectLength and SelectRow before the load.
 */
namespace PelviLin.zhidao.MyControl
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Quatalin.SystemManage.SqlHelper;
    using SystemControls.SqlHelper;
    public partial class NoResolved : System.Web.UI.UserControl
    {
        #region "属性声明"
        /// <summary>
        /// 文本数量
        /// </summary>
        private int _SelectLength;
        /// <summary>
        /// 记录数量
        /// </summary>
        private string _SelectRow;
        #endregion

        #region   "公共属性"
        /// <summary>
        /// Maximum title length passed to GetSubString before the title is encoded.
        /// </summary>
        public int SelectLength
        {
            get { return _SelectLength; }
            set { _SelectLength = value; }
        }
        /// <summary>
        /// 记录数量
        /// </summary>
        public string SelectRow
        {
            // Pasted straight after "top" in the query, so it must hold numeric text.
            get { return _SelectRow; }
            set { _SelectRow = value; }
        }
        #endregion

        #region 自动控件声明
        protected Literal Literal1;
        #endregion
        private void GridDataBind()
        {
            string strHtml = "select CreateHtml From HR_OperateInfor";
            DataView dvhtml = DataSqlHelper.Instance.ExecuteDataView(strHtml, "HR_OperateInfor");
            string cHtml = "";
            if (dvhtml.Count > 0)
            {
                dvhtml[0]["CreateHtml"].ToString();
                // "1" gives .html and any other value gives .aspx. With no row, cHtml stays empty
                // and the links carry no extension.
                if (dvhtml[0]["CreateHtml"].ToString() == "1")
                {
                    cHtml = ".html";
                }
                else
                {
                    cHtml = ".aspx";
                }
            }
            if (dvhtml != null)
            {
                dvhtml.Dispose();
            }
            // Questions are joined to HR_AskClass on BigId, so the category shown is the
            // first-level one, with the oldest BeginDate first.
            string strsql = "select top " + this._SelectRow + "HR_AskInfor.AskId,HR_AskInfor.UserId,HR_AskInfor.BigId," + "HR_AskInfor.AskTitle,HR_AskInfor.State,HR_AskInfor.Add_Cents,HR_AskClass.Name as ClassName  " + " from HR_AskInfor,HR_AskClass " + " where HR_AskInfor.BigId= HR_AskClass.ID " + "and HR_AskInfor.State in(3,4) and HR_AskInfor.IsResolved=0 order by HR_AskInfor.BeginDate  ";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strsql, "HR_AskInfor");
            int i = 0;
            string cccc = "0";
            string cmyUrl = "";
            DataView dvcount = new DataView();
            for (i = 0; i < dv.Count; i++)
            {
                // One count query runs per listed question, and its result is shown as the answer
                // count.
                dvcount = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AnswerInfor where AskId=" + dv[i]["AskId"].ToString());
                if (dvcount.Count > 0)
                {
                    cccc = dvcount[0]["count1"].ToString();
                }
                // Appends to the existing text rather than replacing it.
                this.Literal1.Text = this.Literal1.Text + "  <li>";
                cmyUrl = "/zhidao/Ask_Detail/" + dv[i]["AskId"].ToString() + cHtml;
                // Questions with a nonzero reward also show a gold icon and the amount. Titles and
                // category names are HTML-encoded in both branches.
                if (dv[i]["Add_Cents"].ToString() != "0")
                {
                    // The category link goes to page 1 of that BigId's list, using the same
                    // extension as the question link.
                    this.Literal1.Text = this.Literal1.Text + " <span class='answer_num'>" + cccc + "回答</span>·<a href='" + cmyUrl + "' target='_blank' >" + HttpUtility.HtmlEncode(CommonService.Instance.GetSubString(dv[i]["AskTitle"].ToString(), SelectLength)) + "</a><span><a href='/zhidao/AskClassList/1/" + dv[i]["BigId"].ToString() + cHtml + "' target='_blank'>[" + HttpUtility.HtmlEncode(dv[i]["ClassName"].ToString()) + "]</a></span>" + "<span class='font_red'><img src='imges/glod.gif' width='10' height='12' />" + dv[i]["Add_Cents"].ToString() + "</span></li>";
                }
                else
                {
                    this.Literal1.Text = this.Literal1.Text + " <span class='answer_num'>" + cccc + "回答</span>·<a href='" + cmyUrl + "' target='_blank' >" + HttpUtility.HtmlEncode(CommonService.Instance.GetSubString(dv[i]["AskTitle"].ToString(), SelectLength)) + "</a><span><a href='/zhidao/AskClassList/1/" + dv[i]["BigId"].ToString() + cHtml + "' target='_blank'>[" + HttpUtility.HtmlEncode(dv[i]["ClassName"].ToString()) + "]</a></span></li>";
                }

            }
            if (dv != null)
            {
                dv.Dispose();
            }
        }
        /// <summary>
        /// 页面装载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(Object sender, EventArgs e)
        {
            // Built only on the first request; postbacks do not query or rebuild the list.
            if (!this.Page.IsPostBack)
            {
                GridDataBind();
            }

        }
    }
}
