/*
 * Builds the Q&A category menu as raw HTML in Literal1. For each top-level HR_AskClass row
 * (ParentID 0, ordered by ClassSort) it writes a paragraph link, with the count of questions in
 * State 3 or 4 whose BigId matches. After that it writes a list of that category's direct
 * children, each with a count by MediumId. The link extension comes from CreateHtml. Each category
 * and child costs its own count query.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
namespace PelviLin.zhidao.MyControl
{
    public class AskClassControl : System.Web.UI.UserControl
    {
        protected Literal Literal1;

        private void GridDataBind()
        {
            string SelectCommand = "select CreateHtml From HR_OperateInfor";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(SelectCommand, "HR_OperateInfor");
            string CreateHtml = "";
            if (dv.Count > 0)
            {
                if (dv[0]["CreateHtml"].ToString() == "1")
                {
                    CreateHtml = ".html";
                }
                else
                {
                    CreateHtml = ".aspx";
                }
            }
            // When HR_OperateInfor has no rows, CreateHtml stays empty and the URLs get no
            // extension.
            if (dv != null) { dv.Dispose(); }

            SelectCommand = "select * from HR_AskClass where ParentID=0 order by ClassSort";
            DataView dv1 = DataSqlHelper.Instance.ExecuteDataView(SelectCommand, "HR_AskClass");
            int i = 0;
            int j = 0;
            string SHelp = "";
            DataView dv2 = new DataView();
            DataView dv3 = new DataView();
            for (i = 0; i < dv1.Count; i++)
            {
                // Top-level ID 3 with .html gives /zhidao/AskClassList/1/3.html. The "1" segment
                // is fixed.
                SHelp = "/zhidao/AskClassList/1/" + dv1[i]["ID"].ToString() + CreateHtml;
                dv2 = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from  HR_AskInfor where State in(3,4) and BigId=" + dv1[i]["Id"].ToString(), "HR_AskInfor");


                // The count appears in parentheses only when it is non-zero, and count(*) always
                // returns one row.
                if (dv2[0]["count1"].ToString() != "0")
                {

                    Literal1.Text = Literal1.Text + "<p><a href='" + SHelp + "' target='_blank' >" + dv1[i]["Name"].ToString() + "</a>(" + dv2[0]["count1"].ToString() + ")</p>";
                }
                else
                {
                    Literal1.Text = Literal1.Text + "<p><a href='" + SHelp + "' target='_blank' >" + dv1[i]["Name"].ToString() + "</a></p>";


                }



                // Only second-level children are listed. A category with none still gets an empty
                // <ul></ul>.
                dv3 = DataSqlHelper.Instance.ExecuteDataView("select * from  HR_AskClass where ParentID=" + dv1[i]["Id"].ToString() + "  order by ClassSort", "HR_AskInfor");
                Literal1.Text = Literal1.Text + "<ul>";

                for (j = 0; j < dv3.Count; j++)
                {
                    // Child links nest under the parent id, so parent 3 with child 17 and .aspx
                    // gives /zhidao/AskClassList/1/3/17.aspx.
                    SHelp = "/zhidao/AskClassList/1/" + dv1[i]["ID"].ToString() + "/" + dv3[j]["Id"].ToString() + CreateHtml;
                    dv2 = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from  HR_AskInfor where State in(3,4) and MediumId=" + dv3[j]["Id"].ToString(), "HR_AskInfor");

                    if (dv2[0]["count1"].ToString() != "0")
                    {
                        Literal1.Text = Literal1.Text + "<li><a href='" + SHelp + "' target='_blank' >" + dv3[j]["Name"].ToString() + "</a>(" + dv2[0]["count1"].ToString() + ")</li>";
                    }
                    else
                    {
                        Literal1.Text = Literal1.Text + "<li><a href='" + SHelp + "' target='_blank' >" + dv3[j]["Name"].ToString() + "</a></li>";
                    }
                }

                Literal1.Text = Literal1.Text + "</ul>";

            }
            if (dv1 != null) { dv1.Dispose(); }


        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {

                // This runs only on the first load, because GridDataBind appends to Literal1 and a
                // postback would otherwise add a second copy after the text that view state
                // restores.
                GridDataBind();
            }
        }
    }
}
