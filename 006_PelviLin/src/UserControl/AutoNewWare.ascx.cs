/*
 * A list control that shows recent, unexpired trade listings from HR_WareInfor in Repeater1. The
 * host sets the public string properties before the first request, and Page_Load then calls
 * GridDataBind once. GridDataBind builds a single SQL query from those settings and binds the
 * result. It then rewrites each repeater item's literals into a type tag and a link. The link
 * extension comes from the first HR_OperateInfor row, which is read again on every bind, and
 * postbacks run no query here.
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
using SystemControls.SqlHelper;

namespace PelviLin.UserControl
{
    public partial class AutoNewWare : System.Web.UI.UserControl
    {
      
        //类别ID
        private string _ClassId = "";
        /// <summary>
        /// Empty, the default, means no category filter; any other value is placed into the query
        /// as the BigId to match.
        /// </summary>
        public string ClassId
        {
            set { _ClassId = value; }
            get { return _ClassId; }
        }

        private string _WareStyle;
        /// <summary>
        /// Matched against WareStyle in the query and also picks the link path and tag text; "招商"
        /// is rewritten to "代理" at the start of GridDataBind, so the property itself changes.
        /// </summary>
        public string WareStyle
        {
            set { _WareStyle = value; }
            get { return _WareStyle; }
        }

        private int _SelectLength;
        /// <summary>
        /// Maximum length passed to GetSubString when the title in Literal5 is shortened.
        /// </summary>
        public int SelectLength
        {
            set { _SelectLength = value; }
            get { return _SelectLength; }
        }

        private string _SelectRow;
        /// <summary>
        /// Row count written straight after TOP in the query, so it must be a number in text form.
        /// </summary>
        public string SelectRow
        {
            set { _SelectRow = value; }
            get { return _SelectRow; }
        }

        private string _IsRecommend;
        /// <summary>
        /// "3" selects rows with State 3 or 4; any other value is compared directly with State.
        /// </summary>
        public string IsRecommend
        {
            set { _IsRecommend = value; }
            get { return _IsRecommend; }
        }

        private string _StyleVisible;
        /// <summary>
        /// "1" puts a bracketed type tag before each title; any other value, including null, shows
        /// a dot instead.
        /// </summary>
        public string StyleVisible
        {
            set { _StyleVisible = value; }
            get { return _StyleVisible; }
        }

        private string _UrgentBuy;
        /// <summary>
        /// "1" replaces the whole query with one for urgent-buy rows, which drops the ClassId and
        /// IsRecommend filters.
        /// </summary>
        public string UrgentBuy
        {
            set { _UrgentBuy = value; }
            get { return _UrgentBuy; }
        }

        private string _DateVisible;
        /// <summary>
        /// "1" makes each item's Literal3 visible; otherwise it is left as the markup declares it.
        /// </summary>
        public string DateVisible
        {
            set { _DateVisible = value; }
            get { return _DateVisible; }
        }
        /// <summary>
        /// Query, bind and decorate in one pass; the decoration loop reads literals that exist only
        /// after DataBind, so binding must come first.
        /// </summary>
        public void GridDataBind()
        {

            // Done before the query, so "招商" listings are fetched, linked and tagged exactly as
            // "代理" ones.
            if (WareStyle == "招商")
            { WareStyle = "代理"; }

                #region 数据提取和时间控件格式化
                string sql ="";
                int i = 0;
                if (IsRecommend == "3")
                {
                    if (ClassId != "")
                    {
                        // date2 formats UpdateDate with style 110 (MM-dd-yyyy) and keeps its first
                        // five characters, MM-dd; enddate is compared with the server's current
                        // time, so expired rows drop out.
                        sql = "select top " + _SelectRow + "  WareType,WareId,WareTitle,substring(CONVERT(varchar(12) , UpdateDate, 110 ),1,5) as date2 from HR_WareInfor where    State in(3,4) and WareStyle='" + WareStyle + " ' and enddate>='" + System.DateTime.Now.ToString() + "' and BigId=" + ClassId.ToString() + "   order by UpdateDate desc";
                    }
                    else
                    {
                        sql = "select top " + _SelectRow + "  WareType,WareId,WareTitle,substring(CONVERT(varchar(12) , UpdateDate, 110 ),1,5) as date2 from HR_WareInfor where    State in(3,4) and WareStyle='" + WareStyle + " ' and enddate>='" + System.DateTime.Now.ToString() + "'  order by UpdateDate desc";
                    }
                }
                else
                {
                    if (ClassId != "")
                    {
                        sql = "select top " + _SelectRow + "  WareType,WareId,WareTitle, substring(CONVERT(varchar(12) , UpdateDate, 110 ),1,5) as date2 from HR_WareInfor where    State=" + IsRecommend + " and WareStyle='" + WareStyle + " ' and enddate>='" + System.DateTime.Now.ToString() + "' and BigId=" + ClassId.ToString() + "   order by UpdateDate desc";
                    }
                    else
                    {
                        sql = "select top " + _SelectRow + "  WareType,WareId,WareTitle,substring(CONVERT(varchar(12) , UpdateDate, 110 ),1,5) as date2  from HR_WareInfor where    State=" + IsRecommend + " and WareStyle='" + WareStyle + " ' and enddate>='" + System.DateTime.Now.ToString() + "'  order by UpdateDate desc";
                    }
                }

                // Checked last, so it overrides whichever query the IsRecommend and ClassId
                // branches built.
                if(_UrgentBuy=="1")
                {
                    sql = "select top " + _SelectRow + "  WareType,WareId,WareTitle,substring(CONVERT(varchar(12) , UpdateDate, 110 ),1,5) as date2  from HR_WareInfor where  WareType='紧急求购' and   State in(3,4) and WareStyle='" + WareStyle + " ' and enddate>='" + System.DateTime.Now.ToString() + "'  order by UpdateDate desc";
                }
                // The repeater gets one item per row of this view, which the loop below depends
                // on.
                DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareInfor");
                this.Repeater1.DataSource = dv;
                this.Repeater1.DataBind();
                

                //获取静态页面信息
                i = 0;

                string sql3 = "select * From HR_OperateInfor";
                DataView dv2 = DataSqlHelper.Instance.ExecuteDataView(sql3, "HR_OperateInfor");
                string urlEnd = "";
                // With no HR_OperateInfor rows, urlEnd stays empty and links carry no extension.
                if(dv2.Count>0)
                {
                    if(dv2[0]["CreateHtml"].ToString()=="1")
                    {
                        urlEnd=".html";
                    }
                    else
                    {
                        urlEnd=".aspx";
                    }
                }
                // Item i pairs with row i; Literal2's text is used as the record key in the link
                // and Literal4's text as the listing type.
                for (i = 0; i < dv.Count; i++)
                {
                    Literal LiteralRow2 = (Literal)Repeater1.Items[i].FindControl("Literal1");
                    Literal LiteralRow3 = (Literal)Repeater1.Items[i].FindControl("Literal2");
                    Literal LiteralRow4 = (Literal)Repeater1.Items[i].FindControl("Literal4");
                    Literal LiteralRow5 = (Literal)Repeater1.Items[i].FindControl("Literal5");
                    string url ="";
                    // "求购" links go to the BuyDetail path and every other style to SellDetail,
                    // unless a branch below switches it.
                    if (WareStyle == "求购")
                    { url = "/BuyDetail/" + LiteralRow3.Text.ToString() + urlEnd; }
                    else
                    { url = "/SellDetail/" + LiteralRow3.Text.ToString() + urlEnd; }
                    if (_StyleVisible == "1")
                    {
                        string wareType = "";
                        if (WareStyle == "供应") { wareType = "供应"; }
                        if (WareStyle == "求购") { wareType = "求购"; }
                        if (WareStyle == "合作") { wareType = "合作"; }
                        // For 加工, 代理 and 服务, the offering wording in Literal4 keeps the SellDetail
                        // link, and any other value tags the row as seeking and switches the link
                        // to the BuyDetail path; e.g. 服务 with "提供服务" gives "[提供]" and a SellDetail
                        // link.
                        if (WareStyle == "加工")
                        {
                            if (LiteralRow4.Text == "提供加工")
                            { wareType = "提供"; }
                            else
                            {
                                wareType = "寻求";
                                url = "BuyDetail/" + LiteralRow3.Text.ToString() + urlEnd;
                            }
                        }
                        if (WareStyle == "代理")
                        {
                            if (LiteralRow4.Text == "诚招代理加盟")
                            {
                                wareType = "诚招";
                            }
                            else
                            {
                                wareType = "愿做";
                                url = "BuyDetail/" + LiteralRow3.Text.ToString() + urlEnd;
                            }
                        }
                        if (WareStyle == "服务")
                        {
                            if (LiteralRow4.Text == "提供服务")
                            { wareType = "提供"; }
                            else
                            {
                                wareType = "寻求";
                                url = "BuyDetail/" + LiteralRow3.Text.ToString() + urlEnd;
                            }
                        }
                        // A style outside the six checked leaves wareType empty, so the tag shows
                        // as "[]".
                        LiteralRow2.Text = "[" + wareType + "]";
                        // The title is cut to SelectLength first and encoded afterwards, so an
                        // HTML entity can never be split by the cut.
                        LiteralRow5.Text = "<a href='" + url + "' target='_blank' >" + HttpUtility.HtmlEncode(CommonService.Instance.GetSubString(LiteralRow5.Text.ToString(), SelectLength)) + "</a>";
                    }
                    else
                    {
                        LiteralRow2.Text = "·";
                        LiteralRow5.Text = "<a href='" + url + "' target='_blank' >" + HttpUtility.HtmlEncode(CommonService.Instance.GetSubString(LiteralRow5.Text.ToString(), SelectLength)) + "</a>";
                    }
                    // Only switches visibility; the date text itself comes from the bound date2
                    // column.
                    if (_DateVisible == "1")
                    {
                        Literal LiteralRow = (Literal)Repeater1.Items[i].FindControl("Literal3");
                        LiteralRow.Visible = true;

                    }
                }
                // Both views are released only after the loop, because the loop uses dv.Count.
                if(dv!=null)
                    dv.Dispose();
                if(dv2!=null)
                    dv2.Dispose();
                #endregion
        }

        /// <summary>
        /// Binding happens only on the first request, so the properties must be set before then.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                GridDataBind();

            }
        }
       
    }
}
