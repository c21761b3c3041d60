/*
 * Shows up to twelve current wares of one WareStyle in a repeater, optionally limited to one BigId
 * class, then rewrites each item's links and thumbnail. GridDataBind queries and binds
 * HR_WareInfor rows, newest update first, and then calls FormatData. FormatData must run after
 * binding because it works on the controls each item creates. It picks the link extension from the
 * site's CreateHtml setting and routes each item to a buy or sell detail page.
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
    public class RecommendProduct : System.Web.UI.UserControl
    {
        protected Repeater Repeater1;

        /// <summary>
        /// Label3 text becomes the path segment of the detail URL, Label2 text the thumbnail file
        /// name, and Label4 text the type checked for routing. Label1 receives the generated
        /// thumbnail link.
        /// </summary>
        private void FormatData(Repeater Repeater)
        {
            int i = 0;
            JalneMex.Service.JudgeFunction JudgeFunction = new JalneMex.Service.JudgeFunction();
            string strSql01 = "select CreateHtml From HR_OperateInfor";
            DataView Dv = DataSqlHelper.Instance.ExecuteDataView(strSql01, "HR_OperateInfor");
            string strState = "";
            if (Dv.Count > 0)
            {
                strState = Dv[0]["CreateHtml"].ToString();
                // CreateHtml 1 selects .html links and any other value selects .aspx. With no
                // HR_OperateInfor row, the extension stays empty.
                if (Dv[0]["CreateHtml"].ToString() == "1")
                {
                    strState = ".html";
                }
                else
                {
                    strState = ".aspx";
                }
            }

            if (Dv != null)
                Dv.Dispose();
            for (i = 0; i < Repeater.Items.Count; i++)
            {

                Label Label2 = (Label)Repeater.Items[i].FindControl("Label2");
                Label Label1 = (Label)Repeater.Items[i].FindControl("Label1");
                Label Label3 = (Label)Repeater.Items[i].FindControl("Label3");
                HyperLink HyperLink1 = (HyperLink)Repeater.Items[i].FindControl("HyperLink1");
                Label WareTypeLabel = (Label)Repeater.Items[i].FindControl("Label4");
                // An item goes to BuyDetail if the control's WareStyle equals the first literal or
                // the item's type label matches one of the other three; otherwise it goes to
                // SellDetail. For example, Label3 text 42 with CreateHtml 1 gives
                // ~/BuyDetail/42.html.
                if ((WareStyle == "求购") || (WareTypeLabel.Text == "寻求加工")
                    || (WareTypeLabel.Text == "愿做代理加盟") || (WareTypeLabel.Text == "寻求服务"))
                {
                    HyperLink1.NavigateUrl = "~/BuyDetail/" + Label3.Text.ToString() + strState;

                    if (Label2.Text.Trim() != "")
                    {
                        Label1.Text = "<a href='/BuyDetail/" + Label3.Text.ToString() + strState + "' target='_blank'><image border=0 src='/UploadFiles/WareCut/" + Label2.Text.Trim() + "' onload='javascript:DrawImage(this,80,80);' ></a>";

                    }
                    else
                    {
                        // An empty thumbnail name falls back to the shared placeholder image,
                        // still linked to the same detail page.
                        Label1.Text = "<a href='/BuyDetail/" + Label3.Text.ToString() + strState + "' target='_blank'><image src='/images/nopic3.gif' onload='javascript:DrawImage(this,80,80);'></a>";
                    }
                }
                else
                {
                    HyperLink1.NavigateUrl = "~/SellDetail/" + Label3.Text.ToString() + strState;
                    if (Label2.Text.Trim() != "")
                    {
                        Label1.Text = "<a href='/SellDetail/" + Label3.Text.ToString() + strState + "' target='_blank'><image border=0 src='/UploadFiles/WareCut/" + Label2.Text.Trim() + "' onload='javascript:DrawImage(this,80,80);' ></a>";
                    }
                    else
                    {
                        Label1.Text = "<a href='/SellDetail/" + Label3.Text.ToString() + strState + "' target='_blank'><image src='/images/nopic3.gif' onload='javascript:DrawImage(this,80,80);'></a>";
                    }
                }

                // The link text is shortened by passing length 6 to GetSubString, then encoded
                // with ReplaceHtmlEncode.
                HyperLink1.Text = JudgeFunction.ReplaceHtmlEncode(SystemControls.SqlHelper.CommonService.Instance.GetSubString(HyperLink1.Text, 6));

            }
        }

        /// <summary>
        /// An empty ClassId means no BigId filter is applied.
        /// </summary>
        string _ClassId = "";
        private string _WareStyle;

        public string ClassId
        {
            get { return _ClassId; }
            set { _ClassId = value; }
        }

        public string WareStyle
        {
            get { return _WareStyle; }
            set { _WareStyle = value; }
        }

        private void GridDataBind()
        {
            string strSql = "";
            // Single quotes are doubled so the style stays inside the quoted SQL literal; a null
            // WareStyle becomes empty.
            string wareStyle = (WareStyle == null) ? "" : WareStyle.Replace("'", "''");
            if (ClassId != "")
            {
                // ClassId is parsed as an integer, so non-numeric text throws. State 4 and an
                // enddate not before now restrict the list to live wares.
                strSql = "select top 12 ImageName1,WareId,WareType,WareTitle from HR_WareInfor where WareStyle='" + wareStyle + " " +
                   "' and enddate>='" + System.DateTime.Now.ToString() + "' and State =4 "
                   + " and BigId=" + int.Parse(ClassId.ToString()).ToString() + " order by UpdateDate desc";

            }
            else
            {

                strSql = "select top 12 ImageName1,WareId,WareType,WareTitle from HR_WareInfor where WareStyle='" + wareStyle + " " +
                  "' and enddate>='" + System.DateTime.Now.ToString() + "' and State =4  "
                  + " order by UpdateDate desc";
            }

            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_WareInfor");
            Repeater1.DataSource = dv;
            Repeater1.DataBind();

            if (dv != null)
                dv.Dispose();
            // Formatting runs after the view is disposed; it reads only the repeater's own
            // controls.
            this.FormatData(Repeater1);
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
