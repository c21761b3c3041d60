/*
 * User control that lists the child classes of NewsClassID from HR_NewsClass and, under each one,
 * links to that class's own children. GridDataBind binds the first level to DataList1. FormatData
 * then walks the bound items, queries each item's children and appends their links into the item's
 * Label2. Link extensions depend on the CreateHtml flag in the first HR_OperateInfor row. The host
 * sets NewsClassID and ChildShow before load, and both are read only on the first, non-postback
 * load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace PelviLin.UserControl
{
    public class WareClassForPrice : System.Web.UI.UserControl
    {
        private string _ChildShow;
        private string _NewsClassID;
        protected DataList DataList1;

        /// <summary>
        /// 格式化datalist中数据,相当于英文中的Format
        /// </summary>
        /// <param name="datalist">需要格式化的datalist控件</param>
        private void FormatData(DataList datalist)
        {
            int i = 0;
            int j = 0;
            JalneMex.Service.JudgeFunction jugefunction1 = new JalneMex.Service.JudgeFunction();

            string sqlquery = "";
            string linkurl = "";
            DataView dv = new DataView();

            // A CreateHtml value of "1" makes links end in ".html", and any other value gives
            // ".aspx". If the table has no rows, LinkHzm stays empty and the links carry no
            // extension.
            string GeneralQuery = "select * From HR_OperateInfor";
            DataView dv1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(GeneralQuery, "HR_OperateInfor");

            string LinkHzm = "";
            if (dv1.Count > 0)
            {
                string CreateHtml = dv1[0]["CreateHtml"].ToString();
                if (dv1[0]["CreateHtml"].ToString() == "1")
                {
                    LinkHzm = ".html";
                }
                else
                    LinkHzm = ".aspx";
            }

            for (i = 0; i < datalist.Items.Count; i++)
            {
                Label lb = (Label)(datalist.Items[i].FindControl("Label1"));
                // Label1 holds the item's class id. One query per item fetches that class's
                // children in ClassSort order.
                sqlquery = "select  * from HR_NewsClass where ParentID=" + lb.Text.ToString() + "  order by ClassSort ";
                dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sqlquery, "HR_NewsClass");
                Label lb2 = (Label)(datalist.Items[i].FindControl("Label2"));
                // With ChildShow "0" the child links are hidden, but they are still built below.
                if (ChildShow == "0")
                    lb2.Visible = false;

                HyperLink hlink = (HyperLink)(datalist.Items[i].FindControl("HyperLink1"));
                // The item's own link uses the same /NewsList/ path and extension as its children.
                hlink.NavigateUrl = "/NewsList/" + lb.Text.ToString() + LinkHzm;

                // Links are appended to Label2's existing text, each followed by a separator. For
                // example, children 5 and 7 with ".html" give links to /NewsList/5.html and
                // /NewsList/7.html.
                for (j = 0; j < dv.Count; j++)
                {
                    linkurl = "/NewsList/" + dv[j]["Id"].ToString() + LinkHzm;
                    lb2.Text += "<a href='" + linkurl.ToString() + "' target='_blank' class='a04'>" +
                        dv[j]["Name"].ToString() + "</a>&nbsp;&nbsp;|&nbsp;&nbsp;";
                }
            }
            if (dv != null)
            {
                dv.Dispose();
            }
            if (dv1 != null)
                dv1.Dispose();
        }
        private void GridDataBind()
        {

            // NewsClassID must be set before load, because a null value throws at ToString.
            string sql = "select  * from HR_NewsClass where ParentID=" + NewsClassID.ToString() + "  order by ClassSort";
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql, "HR_NewsClass");

            DataList1.DataSource = dv;
            DataList1.DataBind();

            // Disposing here is done before FormatData, which reads the bound item controls rather
            // than this view.
            if (dv != null)
            {
                dv.Dispose();
            }

            FormatData(DataList1);
        }

        /// <summary>
        /// 页面装载事件.
        /// </summary>
        /// <param name="sender">为事件提供数据的CONTROL.</param>
        /// <param name="e">为事件提供数据的EVENTARGS.</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.Page.IsPostBack)
                GridDataBind();
        }

        /// <summary>
        /// Compared only with "0" in FormatData. Any other value, including null, leaves the child
        /// links visible.
        /// </summary>
        public string ChildShow
        {
            get
            {
                return _ChildShow;
            }
            set
            {
                _ChildShow = value;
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
    }
}
