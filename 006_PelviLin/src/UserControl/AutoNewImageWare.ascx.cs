/*
 * Shows the single most recently updated ware entry of a given style as a linked title and an 80
 * by 80 picture. On first load, Page_Load calls GridDataBind. GridDataBind queries HR_WareInfor,
 * binds the result to DataList1, reads HR_OperateInfor to pick an .html or .aspx link extension,
 * and then rewrites each bound item's controls. WareStyle is set by the hosting page. It drives
 * both the query filter and whether links point under /BuyDetail/ or /SellDetail/.
 */
namespace PelviLin.UserControl
{
    using Quatalin.SystemManage.SqlHelper;
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class AutoNewImageWare : System.Web.UI.UserControl
    {
        private string _WareStyle;
        protected DataList DataList1;

        /// <summary>
        /// DataBind must run before the loop. The DataList items exist only after binding, and the
        /// loop reads the text already held in each item's Label2 and Label3.
        /// </summary>
        private void GridDataBind()
        {
            // One style value is mapped to another before querying. The property itself is
            // overwritten, so later reads of WareStyle, including the branch below, see the mapped
            // value.
            if (this.WareStyle == "招商")
            {
                this.WareStyle = "代理";
            }
            // Top 1 with the UpdateDate descending order yields at most one row: the newest entry
            // in State 3 or 4 whose enddate is not before the server's current time as text.
            string maxNoSql = "select top 1  ImageName1,WareId,WareTitle from HR_WareInfor where    State in(3,4) and WareStyle='" + this.WareStyle + " ' and enddate>='" + System.DateTime.Now.ToString() + "'  order by UpdateDate desc";
            System.Data.DataView view = DataSqlHelper.Instance.ExecuteDataView(maxNoSql, "HR_WareInfor");
            this.DataList1.DataSource = view;
            this.DataList1.DataBind();
            int index = 0;
            string str2 = "select * From HR_OperateInfor";
            System.Data.DataView view2 = DataSqlHelper.Instance.ExecuteDataView(str2, "HR_OperateInfor");
            string htmlExt = "";
            // With no HR_OperateInfor rows, htmlExt stays empty and links end in the bare id. Only
            // the first row's CreateHtml is read: "1" gives .html and anything else gives .aspx.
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
            for (index = 0; index < view.Count; index++)
            {
                // Items are indexed in step with the view rows, which holds because DataList1 was
                // just bound to this same view.
                HyperLink findControl = (HyperLink) this.DataList1.Items[index].FindControl("HyperLink1");
                Label label2 = (Label) this.DataList1.Items[index].FindControl("Label1");
                Label label3 = (Label) this.DataList1.Items[index].FindControl("Label2");
                Label label4 = (Label) this.DataList1.Items[index].FindControl("Label3");
                // The title comes from the data row rather than from a label. It is cut by
                // GetSubString to 10 and then HTML-encoded before display.
                findControl.Text = base.Server.HtmlEncode(SystemControls.SqlHelper.CommonService.Instance.GetSubString(view[index]["WareTitle"].ToString(), 10));
                if (this.WareStyle == "求购")
                {
                    // Label3's text is the id in the path. For example, Label3 text 42 with
                    // CreateHtml 1 gives ~/BuyDetail/42.html.
                    findControl.NavigateUrl = "~/BuyDetail/" + label4.Text.ToString() + htmlExt;
                    // Label2's text is the uploaded image file name. When it is blank, a
                    // placeholder picture is linked instead.
                    if (label3.Text.Trim() != "")
                    {
                        label2.Text = "<a href='/BuyDetail/" + label4.Text.ToString() + htmlExt + "' target='_blank'><image border=0 src='../UploadFiles/Ware/" + label3.Text.Trim() + "' width=80 height=80></a>";
                    }
                    else
                    {
                        label2.Text = "<a href='/BuyDetail/" + label4.Text.ToString() + htmlExt + "' target='_blank'><image src='../images/nopic3.gif' width=80 height=80 border=0></a>";
                    }
                }
                else
                {
                    // Every style other than the buy style, including the mapped one, links under
                    // /SellDetail/.
                    findControl.NavigateUrl = "~/SellDetail/" + label4.Text.ToString() + htmlExt;
                    if (label3.Text.Trim() != "")
                    {
                        label2.Text = "<a href='/SellDetail/" + label4.Text.ToString() + htmlExt + "' target='_blank'><image border=0 src='../UploadFiles/Ware/" + label3.Text.Trim() + "' width=80 height=80></a>";
                    }
                    else
                    {
                        label2.Text = "<a href='/SellDetail/" + label4.Text.ToString() + htmlExt + "' target='_blank'><image src='../images/nopic3.gif' width=80 height=80 border=0></a>";
                    }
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
            // Binding only on first load leaves postbacks to whatever the control restores from
            // view state.
            if (!base.IsPostBack)
            {
                this.GridDataBind();
            }
        }

        public string WareStyle
        {
            get
            {
                return this._WareStyle;
            }
            set
            {
                this._WareStyle = value;
            }
        }
    }
}
