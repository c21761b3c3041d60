/*
 * Lists the newest news headlines as links, either the hot ones or those in a class plus all its
 * descendant classes. Page_Load calls GridDataBind on first load. GridDataBind builds one of five
 * SQL queries from string properties set by the host page, using GetChildS to gather the class
 * tree outside hot mode. It binds the rows to Repeater1, reads HR_OperateInfor for an .html or
 * .aspx extension, and then turns each item's Literals into an anchor, an optional date and an
 * optional class-name prefix.
 */
namespace PelviLin.UserControl
{
    using Quatalin.SystemManage.SqlHelper;
    using System;
    using System.Collections;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class AutoNews : System.Web.UI.UserControl
    {
        private string _DateVisible;
        private string _HotNews;
        private string _IsRecommend;
        private string _NewsClassID;
        private string _NewsKind;
        private int _SelectLength;
        private string _SelectRow;
        private string _TitleVisible;
        protected Repeater Repeater1;

        /// <summary>
        /// Collects a class id and all its descendants from HR_NewsClass into childList, depth
        /// first. Only the first call, made with an empty list, adds parentId itself; recursive
        /// calls find the list non-empty and skip it. Example: parent 5 with children 7 and 9,
        /// where 7 has child 12, yields 5, 7, 12, 9.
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
            string maxNoSql = "select * from HR_NewsClass where ParentID=" + parentId.ToString();
            DataView view = DataSqlHelper.Instance.ExecuteDataView(maxNoSql, "HR_NewsClass");
            for (int i = 0; i < view.Count; i++)
            {
                childList.Add(view[i]["Id"].ToString());
                maxNoSql = "select * from HR_NewsClass where ParentID=" + view[i]["Id"].ToString();
                // This query only tests whether the child has children of its own. The recursive
                // call queries the same rows again to list them, so each child costs an extra
                // query.
                if (DataSqlHelper.Instance.ExecuteDataView(maxNoSql, "HR_NewsClass").Count > 0)
                {
                    this.GetChildS(view[i]["Id"].ToString(), childList);
                }
            }
        }

        public void GridDataBind()
        {
            ArrayList childList = new ArrayList();
            string cmdText = "";
            // Hot mode ignores NewsClassID, IsRecommend and NewsKind and filters by HotNews alone,
            // which in this branch is always 1.
            if (this._HotNews == "1")
            {
                // date2 keeps the first five characters of CONVERT style 110 (mm-dd-yyyy), leaving
                // month and day as mm-dd.
                cmdText = "select top " + this._SelectRow + "   NewsId,NewsTitle,NewsClassId,substring(CONVERT(varchar(12) , BeginDate, 110 ),1,5) as date2 from HR_NewsInfor where   HotNews=" + this.HotNews + "   order by BeginDate desc";
            }
            else
            {
                this.GetChildS(this._NewsClassID, childList);
                string str2 = "";
                // The ids are joined with commas for the in clause; for example, 5, 7, 12, 9
                // becomes 5,7,12,9.
                for (int j = 0; j < childList.Count; j++)
                {
                    if (j == 0)
                    {
                        str2 = childList[j].ToString();
                    }
                    else
                    {
                        str2 = str2 + "," + childList[j].ToString();
                    }
                }
                // IsRecommend 3 matches State 3 or 4, and any other value is compared to State
                // exactly. NewsKind 2 adds a NewsKind filter, while other values leave kinds
                // unfiltered.
                if (this.IsRecommend == "3")
                {
                    if (this.NewsKind == "2")
                    {
                        cmdText = "select top " + this._SelectRow + "  NewsId,NewsTitle ,NewsClassId,substring(CONVERT(varchar(12) , BeginDate, 110 ),1,5) as date2 from HR_NewsInfor where NewsClassId in (" + str2 + ") and  NewsKind =" + this.NewsKind + "  and  State in(3,4)   order by BeginDate desc";
                    }
                    else
                    {
                        cmdText = "select top " + this._SelectRow + "   NewsId,NewsTitle,NewsClassId,substring(CONVERT(varchar(12) , BeginDate, 110 ),1,5) as date2 from HR_NewsInfor where NewsClassId in (" + str2 + ")  and  State in(3,4)   order by BeginDate desc";
                    }
                }
                else if (this.NewsKind == "2")
                {
                    cmdText = "select top " + this._SelectRow + "  NewsId,NewsTitle,NewsClassId,substring(CONVERT(varchar(12) , BeginDate, 110 ),1,5) as date2 from HR_NewsInfor where NewsClassId in (" + str2 + ") and  NewsKind =" + this.NewsKind + "  and  State=" + this.IsRecommend + "    order by BeginDate desc";
                }
                else
                {
                    cmdText = "select top " + this._SelectRow + "  NewsId,NewsTitle,NewsClassId,substring(CONVERT(varchar(12) , BeginDate, 110 ),1,5) as date2 from HR_NewsInfor where NewsClassId in (" + str2 + ")  and  State=" + this.IsRecommend + "   order by BeginDate desc";
                }
            }
            DataView view = DataSqlHelper.Instance.ExecuteDataView(cmdText, "HR_NewsInfor");
            this.Repeater1.DataSource = view;
            this.Repeater1.DataBind();
            int index = 0;
            string maxNoSql = "select CreateHtml From HR_OperateInfor";
            DataView view2 = DataSqlHelper.Instance.ExecuteDataView(maxNoSql, "HR_OperateInfor");
            string htmlExt = "";
            // Only the first row's CreateHtml is read: "1" gives .html, anything else gives .aspx,
            // and no rows leaves the extension empty.
            if (view2.Count > 0)
            {
                if (view2[0]["CreateHtml"].ToString() == "1")
                {
                    htmlExt = ".html";
                }
                else
                {
                    htmlExt = ".aspx";
                }
            }
            string str4 = "";
            for (index = 0; index < view.Count; index++)
            {
                Literal findControl = (Literal) this.Repeater1.Items[index].FindControl("Literal4");
                Literal target = (Literal) this.Repeater1.Items[index].FindControl("Literal5");
                // Literal4's text supplies the id in the link. For example, 88 with .html gives
                // /News/88.html.
                str4 = "/News/" + findControl.Text.ToString() + htmlExt;
                // Literal5's own text is shortened to SelectLength and replaced by an anchor
                // wrapping it.
                target.Text = "<a href='" + str4 + "'class='a02' target='_blank' >" + SystemControls.SqlHelper.CommonService.Instance.GetSubString(target.Text.ToString(), this.SelectLength) + "</a>";
                // Literal1 is made visible only when DateVisible is 1; otherwise it keeps whatever
                // visibility the template gives it.
                if (this._DateVisible == "1")
                {
                    Literal literal3 = (Literal) this.Repeater1.Items[index].FindControl("Literal1");
                    literal3.Visible = true;
                }
                // TitleVisible 1 costs one class-name query per row, and a missing class gives an
                // empty prefix. Literal2 is shown while Literal3 is hidden, so the two act as
                // alternatives.
                if (this._TitleVisible == "1")
                {
                    maxNoSql = "select name from HR_NewsClass where ID=" + view[index]["NewsClassId"].ToString();
                    // Reassigning view2 means that, when this branch runs, the dispose after the
                    // loop applies to the last class lookup.
                    view2 = DataSqlHelper.Instance.ExecuteDataView(maxNoSql, "HR_NewsClass");
                    Literal literal4 = (Literal) this.Repeater1.Items[index].FindControl("Literal2");
                    literal4.Text = (view2.Count > 0) ? "[" + view2[0]["Name"].ToString() + "]" : "";
                    literal4.Visible = true;
                    Literal literal5 = (Literal) this.Repeater1.Items[index].FindControl("Literal3");
                    literal5.Visible = false;
                }
            }
            if (view != null)
            {
                view.Dispose();
            }
            if (view2 != null)
            {
                view2.Dispose();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding happens only on first load; postbacks rely on the Repeater's view state for
            // the rendered items.
            if (!base.IsPostBack)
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

        public string HotNews
        {
            get
            {
                return this._HotNews;
            }
            set
            {
                this._HotNews = value;
            }
        }

        /// <summary>
        /// Compared with "3" to choose between State 3 or 4 and an exact State match.
        /// </summary>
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

        public string NewsKind
        {
            get
            {
                return this._NewsKind;
            }
            set
            {
                this._NewsKind = value;
            }
        }

        /// <summary>
        /// Passed to GetSubString as the headline length limit; an unset value stays 0.
        /// </summary>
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

        /// <summary>
        /// Placed verbatim after top in every query, so it must hold a number in text form.
        /// </summary>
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

        public string TitleVisible
        {
            get
            {
                return this._TitleVisible;
            }
            set
            {
                this._TitleVisible = value;
            }
        }
    }
}
