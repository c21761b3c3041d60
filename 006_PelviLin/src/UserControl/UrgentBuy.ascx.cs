/*
 * Renders a fixed grid of urgent-buy listings into Label1 as HTML on the first request. It fetches
 * up to 30 unexpired rows of WareType '紧急求购' with State 3 or 4, newest update first. When at least
 * one row exists, it lays them out as 10 div rows of three list items each, padding with empty
 * items.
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
    public partial class UrgentBuy : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                #region 数据提取和时间控件格式化
                DataView dv = null;
                string url = ""; ;
                dv = DataSqlHelper.Instance.ExecuteDataView("select top 30  WareTitle,WareId from HR_WareInfor where    State in(3,4) and WareType='紧急求购'  and enddate>='" + System.DateTime.Now.ToString() + "' order by UpdateDate desc", "HR_WareInfor");
                // With no listings the label is left exactly as it was.
                if(dv.Count>0)
                {
                DataView view2 = DataSqlHelper.Instance.ExecuteDataView("select CreateHtml From HR_OperateInfor", "HR_OperateInfor");
                // Unlike the single-row read elsewhere, an empty HR_OperateInfor table here still
                // gives ".aspx".
                string htmlExt = (view2.Count > 0 && view2[0]["CreateHtml"].ToString() == "1") ? ".html" : ".aspx";
                int i = 0;
                int j = 0;
                // i counts rows 1 to 10 and j the overall index 0 to 29, three per row; with 7
                // listings, rows 1 and 2 are full, row 3 holds one listing and two empty items,
                // and rows 4 to 10 are empty.
                for (i = 1; i <= 10; i++)
                {
                    for (j = (i - 1) * 3; j < i * 3; j++)
                    {
                        if (j == (i - 1) * 3)
                        {
                            Label1.Text = Label1.Text + "<div style='HEIGHT: 28px'><ul class='jjqg_content'>";
                        }
                        if (j < dv.Count)
                        {
                            url = "/BuyDetail/" + dv[j]["WareId"].ToString() + htmlExt;
                            // Titles are HTML-encoded before entering the markup, and each piece
                            // is appended to whatever Label1 already holds.
                            Label1.Text = Label1.Text + "<li><span class='font_red'>[求购]</span><a href='" + url + "' target='_blank' >" + HttpUtility.HtmlEncode(dv[j]["WareTitle"].ToString()) + "</a></li>";
                        }
                        else
                        {
                            Label1.Text = Label1.Text + "<li></li>";
                        }
                        if (j == i * 3 - 1)
                        {
                            Label1.Text = Label1.Text + "</ul></div>";
                        }
                    }
                }
                }
                
                if (dv != null)
                    dv.Dispose(); 
                #endregion

            }
        }
    }
}
