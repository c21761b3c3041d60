/*
 * Shows a hot-news block for a category that the host sets. GetChildS collects the category and
 * all its descendants from HR_NewsClass. GridDataBind then takes the newest hot item in State 3 or
 * 4 as a featured headline with a plain-text excerpt. After that it lists up to SelectRow more
 * such items in Repeater1, leaving out the featured one. The host sets NewsClassID, SelectRow,
 * SelectLength and DateVisible before the first load. Links are relative, built as NewsId plus the
 * CreateHtml extension.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Data;
using JalneMex.Service;
using PelviLin.HRb2b_Base;
using SystemControls.SqlHelper;

namespace PelviLin.news
{
    public class AutoNewsControl : System.Web.UI.UserControl
    {
        protected Literal Literal1;
        protected Literal Literal2;
        protected Literal Literal3;
        protected Repeater Repeater1;

        /// <summary>
        /// Only "1" makes each item's date literal visible. Any other value leaves the visibility
        /// the markup set.
        /// </summary>
        private string _DateVisible;//是否显示日期
        #region 得到下级类别ID
        /// <summary>
        /// Builds the list depth first, and the caller passes a non-null list that receives the
        /// ids. parentId is added only while the list is empty, so only on the first call. Then
        /// each direct child is added and the method recurses into children that have their own
        /// children. Example: 5 has children 7 and 8, and 7 has child 9, which gives [5, 7, 9, 8].
        /// Checking for grandchildren costs one extra query per child.
        /// </summary>
        private void GetChildS(string parentId, ArrayList childList)
        {
            if (childList == null)
            {
                childList = new ArrayList();
            }
            if (childList.Count == 0)
            {
                childList.Add(parentId.ToString());

            }
            string SelectCommand = "select * from HR_NewsClass where ParentID=" + parentId.ToString();
            DataView dv1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(SelectCommand, "HR_NewsClass");
            for (int m = 0; m < dv1.Count; m++)
            {
                childList.Add(dv1[m]["Id"].ToString());
                SelectCommand = "select * from HR_NewsClass where ParentID=" + dv1[m]["Id"].ToString();
                if (Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(SelectCommand, "HR_NewsClass").Count > 0)
                {
                    GetChildS(dv1[m]["Id"].ToString(), childList);
                }
            }
        }

        #endregion
        /// <summary>
        /// This is null unless the host sets it, and its value goes straight into the SQL text
        /// below.
        /// </summary>
        private string _NewsClassID = null;//新闻类别
        /// <summary>
        /// This is the length passed to GetSubString for each listed title. The featured title uses
        /// a fixed 20.
        /// </summary>
        private int _SelectLength;//截取新闻标题长度
        /// <summary>
        /// This is spliced into "select top N", so it must be numeric text.
        /// </summary>
        private string _SelectRow;

        private void GridDataBind()
        {
            ArrayList childList = new ArrayList();
            string SelectCommand = "";


            GetChildS(_NewsClassID, childList);
            string NewsClassId = "";
            // Joins the ids into the IN list, so [5, 7, 9, 8] becomes "5,7,9,8".
            for (int m = 0; m < childList.Count; m++)
            {
                if (m == 0)
                {
                    NewsClassId = childList[m].ToString();
                }
                else
                {
                    NewsClassId = NewsClassId + "," + childList[m].ToString();
                }

            }

            string SelectCommand1 = "select CreateHtml From HR_OperateInfor";
            DataView dv7 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(SelectCommand1, "HR_OperateInfor");
            string CreateHtml = "";
            int i = 0;
            string SHelp = "";
            if (dv7.Count > 0)
            {
                if (dv7[0]["CreateHtml"].ToString() == "1")
                {
                    CreateHtml = ".html";
                }
                else
                {
                    CreateHtml = ".aspx";
                }
            }
            Literal1.Text = "热点新闻";
            // Style 110 gives mm-dd-yyyy, and substring(1,5) keeps mm-dd for date2.
            dv7 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select top 1  NewsId,NewsTitle,Content,substring(CONVERT(varchar(12) , BeginDate, 110 ),1,5) as date2 from HR_NewsInfor where NewsClassId in (" + NewsClassId + ")  and  State in(3,4)  and HotNews=1 order by BeginDate desc", "HR_NewsInfor");
            if (dv7.Count > 0)
            {
                Literal2.Text = "<a href='" + dv7[0]["NewsId"].ToString() + CreateHtml + "' target='_blank' >" + CommonService.Instance.GetSubString(dv7[0]["NewsTitle"].ToString(), 20) + "</a>";
                // Content is stripped of HTML by NoHTML, cut to 50 by GetSubString, and followed
                // by "....".
                Literal3.Text = CommonService.Instance.GetSubString(PelviLin.PririVik_Base.FrontPage.NoHTML(dv7[0]["Content"].ToString()), 50) + "....";
                // Leaves out the featured NewsId so it doesn't appear twice. With no featured
                // item, the list takes every match up to SelectRow.
                SelectCommand = "select top " + _SelectRow + "   NewsId,NewsTitle,"
                        + "substring(CONVERT(varchar(12) , BeginDate, 110 ),1,5) as date2 "
                        + "from HR_NewsInfor where NewsClassId in (" + NewsClassId + ")  and  State in(3,4)  and HotNews=1 and NewsId <>" + dv7[0]["NewsId"].ToString() + " order by BeginDate desc";
            }
            else
            {
                SelectCommand = "select top " + _SelectRow + "   NewsId,NewsTitle,"
                           + "substring(CONVERT(varchar(12) , BeginDate, 110 ),1,5) as date2 "
                           + "from HR_NewsInfor where NewsClassId in (" + NewsClassId + ")  and  State in(3,4) and HotNews=1  order by BeginDate desc";
            }
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(SelectCommand, "HR_NewsInfor");
            Repeater1.DataSource = dv;
            Repeater1.DataBind();

            JudgeFunction jf = new JudgeFunction();

            // Repeater1.Items is indexed by row number, one item per row. Literal5 holds the bound
            // NewsId, and Literal4 holds the raw title, which is rewritten into a shortened link.
            for (i = 0; i < dv.Count; i++)
            {
                Literal idLiteral = ((Literal)Repeater1.Items[i].FindControl("Literal5"));
                Literal titleLiteral = ((Literal)Repeater1.Items[i].FindControl("Literal4"));
                string classUrl = idLiteral.Text.ToString() + CreateHtml;

                titleLiteral.Text = "<a href='" + classUrl + "' target='_blank' >" + CommonService.Instance.GetSubString(((Literal)Repeater1.Items[i].FindControl("Literal4")).Text.ToString(), SelectLength) + "</a>";

                SHelp = idLiteral.Text.ToString();

                if (_DateVisible == "1")
                {
                    Literal time = ((Literal)Repeater1.Items[i].FindControl("Literal6"));
                    time.Visible = true;
                }
            }
            if (dv != null)
            {
                dv.Dispose();
            }
            if (dv7 != null)
            {
                dv7.Dispose();
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {




            if (!Page.IsPostBack)
            {

                GridDataBind();
            }
        }
        public string DateVisible
        {
            get
            {
                return _DateVisible;
            }
            set
            {
                _DateVisible = value;
            }
        }

        public string NewsClassID
        {
            get
            {
                return _NewsClassID;
            }
            set
            {
                _NewsClassID = value;
            }
        }
        public int SelectLength
        {
            get
            {
                return _SelectLength;
            }
            set
            {
                _SelectLength = value;
            }
        }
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

    }
}
