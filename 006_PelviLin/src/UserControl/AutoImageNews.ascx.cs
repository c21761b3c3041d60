/*
 * Renders news items from one news class and all of its descendant classes in a DataList. On the
 * first request Page_Load calls GridDataBind, which gets the class ids from GetChildS and queries
 * HR_NewsInfor using the IsRecommend state and the SelectRow limit. It binds the list, then
 * rewrites each item's labels into title links, a shortened summary and a thumbnail. The public
 * properties are read during that call, so they must be set before Page_Load runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;
using JalneMex.Service;
namespace PelviLin.UserControl
{
    public class AutoImageNews : System.Web.UI.UserControl
    {
        private string _DateVisible;
        private string _Height;
        private string _IsRecommend;
        private string _NewsClassID;
        private string _RepeatColumn;
        private string _RepeatDirect;
        private int _SelectLength;
        private string _SelectRow;
        private string _Width;
        protected DataList DataList1;

        /// <summary>
        /// Appends parentId and then every descendant class id to childList in depth-first
        /// pre-order, querying HR_NewsClass by ParentID at each level. The parent is added only
        /// while the list is empty, so recursive calls add children without re-adding their own
        /// parent. Example: class 5 with children 7 and 9, where 7 has child 12, yields 5, 7, 12,
        /// 9. A null parentId throws at its ToString call.
        /// </summary>
        private void GetChildS(string parentId, System.Collections.ArrayList childList)
        {
            if (childList == null)
            {
                childList = new System.Collections.ArrayList();
            }
            if (childList.Count == 0)
            {
                childList.Add(parentId.ToString());
            }
            string strSql = "select * from HR_NewsClass where ParentID=" + parentId.ToString();
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_NewsClass");
            for (int i = 0; i < dv.Count; i++)
            {
                childList.Add(dv[i]["Id"].ToString());
                // Looks ahead for grandchildren so recursion only happens for classes that have
                // children; the recursive call then runs this same query again to collect them.
                strSql = "select * from HR_NewsClass where ParentID=" + dv[i]["Id"].ToString();
                DataView dv1 = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_NewsClass");
                if (dv1.Count > 0)
                {
                    GetChildS(dv[i]["Id"].ToString(), childList);
                }
            }
        }


        private void GridDataBind()
        {
            System.Collections.ArrayList childList = new System.Collections.ArrayList();
            GetChildS(_NewsClassID, childList);
            string ss = "";
            // Joins the ids into a comma list such as "5,7,12,9" for the IN clause; it is never
            // empty, because GetChildS adds the starting id to the fresh list first.
            for (int i = 0; i < childList.Count; i++)
            {
                if (i == 0)
                {
                    ss = childList[i].ToString();
                }
                else
                {
                    ss = ss + "," + childList[i].ToString();
                }
            }

            string strSql = "";
            // IsRecommend "3" matches states 3 and 4, and any other value is placed as the single
            // State to match, so it must be a numeric string, as must SelectRow after top. date2
            // takes the first five characters of BeginDate in SQL Server style 110 (mm-dd-yyyy),
            // which is the mm-dd part.
            if (IsRecommend == "3")
            {
                strSql = "select top " + _SelectRow + "  *,substring(CONVERT(varchar(12) , BeginDate, 110 ),1,5) as date2 from HR_NewsInfor where NewsKind=2 and NewsClassId in (" + ss + ")  and  State in(3,4)   order by BeginDate desc";
            }
            else
            {
                strSql = "select top " + _SelectRow + "  *,substring(CONVERT(varchar(12) , BeginDate, 110 ),1,5) as date2 from HR_NewsInfor where NewsKind=2 and NewsClassId in (" + ss + ")  and  State=" + IsRecommend + "   order by BeginDate desc";
            }
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_NewsInfor");
            DataList1.DataSource = dv;
            DataList1.DataBind();

            // Only the exact strings Horizontal and Vertical change the layout; any other
            // RepeatDirect keeps the DataList's own settings. RepeatColumn is parsed only for
            // Horizontal, and a non-numeric value throws FormatException there.
            if (_RepeatDirect == "Horizontal")
            {
                DataList1.RepeatDirection = RepeatDirection.Horizontal;
                DataList1.RepeatColumns = int.Parse(RepeatColumn);
            }
            if (_RepeatDirect == "Vertical")
            {
                DataList1.RepeatDirection = RepeatDirection.Vertical;
                DataList1.RepeatColumns = 0;
            }

            int k = 0;
            // The first HR_OperateInfor row picks the link extension: CreateHtml "1" gives .html
            // and anything else gives .aspx. An empty table leaves the extension blank.
            string m_strSQL = "select * From HR_OperateInfor";
            DataView m_dv = DataSqlHelper.Instance.ExecuteDataView(m_strSQL, "HR_OperateInfor");
            string HR_html = "";
            if (m_dv.Count > 0)
            {
                if (m_dv[0]["CreateHtml"].ToString() == "1")
                {
                    HR_html = ".html";
                }
                else
                {
                    HR_html = ".aspx";
                }
            }

            if (m_dv != null)
            {
                m_dv.Dispose();
            }


            // Pairs rows and DataList items by the same index, which relies on DataBind creating
            // one item per row in row order.
            for (k = 0; k < dv.Count; k++)
            {

                HyperLink Img = (HyperLink)DataList1.Items[k].FindControl("HyperLink1");
                Img.Text = HttpUtility.HtmlEncode(CommonService.Instance.GetSubString(dv[k]["NewsTitle"].ToString(), SelectLength));

                Label Label11 = (Label)DataList1.Items[k].FindControl("Label1");
                Label Label2 = (Label)DataList1.Items[k].FindControl("Label2");
                Label Label4 = (Label)DataList1.Items[k].FindControl("Label4");
                Label Label3 = (Label)DataList1.Items[k].FindControl("Label3");
                Img.NavigateUrl = "~/News/" + Label4.Text.ToString() + @HR_html;
                // The summary is shortened to 80 by subStringHTML, and five dots are appended even
                // when nothing was cut.
                Label3.Text = CommonService.Instance.subStringHTML(Label3.Text.ToString(), 80, "") + ".....";


                // Label2 holds the image file name. When it is present, the image comes from the
                // news upload folder and is passed to the client-side DrawImage with 148 and 90 on
                // load. Otherwise a fixed 100 by 70 placeholder is shown.
                if (Label2.Text.Trim() != "")
                {
                    Label11.Text = "<a href='News/" + Label4.Text.ToString() + @HR_html + "' target='_blank'><image border=0 src='../UploadFiles/News/" + Label2.Text.Trim() + "' onload='javascript:DrawImage(this,148,90);' border=0></a>";
                }
                else
                {
                    Label11.Text = "<a href='News/" + Label4.Text.ToString() + @HR_html + "' target='_blank'><image src='../images/nopic3.gif' width=100 height=70 border=0></a>";
                }
                // Label5 is made visible only when DateVisible is "1"; otherwise it keeps the
                // visibility set in the template.
                if (_DateVisible == "1")
                {
                    Label Label6 = (Label)DataList1.Items[k].FindControl("Label5");
                    Label6.Visible = true;
                }
            }
            if (dv != null)
            {
                dv.Dispose();
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                this.GridDataBind();
            }
        }


        public string DateVisible
        {
            get
            {
                return this._DateVisible;
            }
            set
            {
                this._DateVisible = value;
            }
        }

        public string Height
        {
            get
            {
                return this._Height;
            }
            set
            {
                this._Height = value;
            }
        }

        public string IsRecommend
        {
            get
            {
                return this._IsRecommend;
            }
            set
            {
                this._IsRecommend = value;
            }
        }

        public string NewsClassID
        {
            get
            {
                return this._NewsClassID;
            }
            set
            {
                this._NewsClassID = value;
            }
        }

        public string RepeatColumn
        {
            get
            {
                return this._RepeatColumn;
            }
            set
            {
                this._RepeatColumn = value;
            }
        }

        public string RepeatDirect
        {
            get
            {
                return this._RepeatDirect;
            }
            set
            {
                this._RepeatDirect = value;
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

        public string Width
        {
            get
            {
                return this._Width;
            }
            set
            {
                this._Width = value;
            }
        }
    }
}
