/*
 * Renders recent, unexpired wares as a Repeater of image links to their buy or sell detail pages.
 * On the first request, Page_Load calls GridDataBind, which builds the ware query from SelectRow,
 * WareStyle and ClassId, binds it, and then hands off to FormatData. FormatData takes the page
 * extension from the first HR_OperateInfor row. It then rewrites each item's Literal1 into an
 * anchor around either the ware image from /UploadFiles/Ware/ or a placeholder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

using Quatalin.SystemManage.SqlHelper;
using JalneMex.Service;





namespace PelviLin.UserControl
{
    public partial class WebUserControl2 : System.Web.UI.UserControl
    {

        /// <summary>
        /// Empty skips the BigId filter; otherwise its text goes unquoted into the query, so it
        /// must be numeric text.
        /// </summary>
        private string _ClassId = "";
        private int _SelectLength = 0;

        public int SelectLength
        {
            set { _SelectLength = value; }
            get { return _SelectLength; }
        }

        /// <summary>
        /// Concatenated into the ware query as its TOP count, limiting how many items are bound.
        /// </summary>
        private string _SelectRow;

        public string SelectRow
        {
            set { _SelectRow = value; }
            get { return _SelectRow; }
        }

        public string ClassId
        {
            get { return _ClassId; }
            set { _ClassId = value; }
        }

        /// <summary>
        /// Feeds the query's WareStyle filter; the value "求购" also makes FormatData link every item
        /// to BuyDetail.
        /// </summary>
        private string _WareStyle;

        public string WareStyle
        {
            set { _WareStyle = value; }
            get { return _WareStyle; }
        }

        // 格式化数据
        private void FormatData(System.Web.UI.WebControls.Repeater Repeater)
        {
            int i = 0;
            JudgeFunction jugeService = new JudgeFunction();

            // Only the first row is read: CreateHtml "1" gives ".html", any other value ".aspx",
            // and with no rows the extension stays empty.
            string sql = "select CreateHtml From HR_OperateInfor";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_OperateInfor");

            string htmxExt = "";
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
            // Released before the loop because only htmxExt is used from here on.
            if (null != dv)
            {
            dv.Dispose();
            }         



            // Each field is read back from the bound text of the item's Literals (Literal2 image
            // name, Literal3 id, Literal4 type), so the item template must bind them under these
            // IDs.
            for (i = 0; i < Repeater1.Items.Count; i++)
            {
                Literal DrawImg = (Literal)Repeater1.Items[i].FindControl("Literal2");
                Literal Literal1 = (Literal)Repeater1.Items[i].FindControl("Literal1");

                Literal WareId = (Literal)Repeater1.Items[i].FindControl("Literal3");


                Literal WareType = (Literal)Repeater1.Items[i].FindControl("Literal4");

               


                // The whole control goes to BuyDetail when WareStyle is "求购"; otherwise each item
                // does so only when its WareType is one of the three listed values.
                if (WareStyle == "求购" || WareType.Text == "寻求加工" || WareType.Text == "愿做代理加盟" || WareType.Text == "寻求服务"  )
                {
                    if (DrawImg.Text.Trim() != "")
                    {
                      



                        // Example: WareId 15 with CreateHtml "1" links to "/BuyDetail/15.html" and
                        // shows "/UploadFiles/Ware/" plus the trimmed image name.
                        Literal1.Text = "<a href='/BuyDetail/" + WareId.Text.ToString() + htmxExt + "' target='_blank'><image border=0 src='/UploadFiles/Ware/" + DrawImg.Text.Trim() + "' ></a>";
                    }
                    else
                    {
                        // A blank or whitespace-only image name falls back to the nopic3.gif
                        // placeholder.
                        Literal1.Text = "<a href='/BuyDetail/" + WareId.Text.ToString() + htmxExt + "' target='_blank'><image src='/images/nopic3.gif'></a>";
                    }

                }
                else
                {
                    // Sell branch, e.g. WareId 15 with ".aspx" links to "/SellDetail/15.aspx".
                    if (DrawImg.Text.Trim() != "")
                    {

                        Literal1.Text = "<a href='/SellDetail/" + WareId.Text.ToString() + htmxExt + "' target='_blank'><image border=0 src='/UploadFiles/Ware/" + DrawImg.Text.Trim() + "'></a>";

                    }
                    else
                    {
                        Literal1.Text = "<a href='/SellDetail/" + WareId.Text.ToString() + htmxExt + "' target='_blank'><image src='/images/nopic3.gif'></a>";
                    }

                }
            }
        }

        private void GridDataBind()
        {
            string sql = "";


            if (ClassId != "")
            {
                // Keeps State 4 rows whose enddate is not before the current server time, newest
                // UpdateDate first, within the chosen BigId.
                sql = "select top  " + _SelectRow + " ImageName1,WareId,WareType,WareTitle from HR_WareInfor where WareStyle='" + WareStyle + " ' and enddate>='"+System.DateTime.Now.ToString()+"' and State =4  and BigId=" + ClassId.ToString() + " order by UpdateDate desc";
            }
            else
            {
                sql = "select top  " + _SelectRow + " ImageName1,WareId,WareType,WareTitle from HR_WareInfor where WareStyle='" + WareStyle + " ' and enddate>='"+System.DateTime.Now.ToString()+"' and State =4   order by UpdateDate desc";
            }
            DataView dv5 = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareInfor");

            Repeater1.DataSource = dv5;
            Repeater1.DataBind();

            // Disposing after DataBind does not affect FormatData, which reads only the created
            // items.
            if (null != dv5)
            {
                dv5.Dispose();
            }
            FormatData(Repeater1);
        }


        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The query runs only on the first request; postbacks rebuild nothing.
            if (!this.Page.IsPostBack)
            {
                GridDataBind();
            }


        }
    }
}
