/*
 * Builds the product category menu as raw HTML in Literal1. GridDataBind first reads CreateHtml
 * from HR_OperateInfor to choose .html or .aspx for every link. It then loads the shown top-level
 * HR_WareClass rows (ParentID 0) and, for each, runs one more query for that class's shown
 * children. Each top-level class becomes one li with its name as the heading and its children
 * below, separated by pipes and followed by a 更多 link. Three li go in each div, and the div class
 * alternates from one group of three to the next.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.UserControl
{
    /// <summary>
    ///		WareClassControl 的摘要说明。
    /// </summary>
    public class WareClassControl : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal Literal1;

        protected int intI=0;
        /// <summary>
        /// 绑定数据
        /// </summary>
        private void GridDataBind()
        {
            string sqlHtml = "select CreateHtml From HR_OperateInfor";
            DataView dv1 = DataSqlHelper.Instance.ExecuteDataView(sqlHtml, "HR_OperateInfor");
            
            string strUrl="";
            if (dv1.Count > 0)
            {
                string createhtml = dv1[0]["CreateHtml"].ToString();
                if (dv1[0]["CreateHtml"].ToString() == "1")
                {
                    strUrl = ".html";
                }
                else
                {
                    strUrl = ".aspx";
                }
            }
            if (dv1 != null)
                dv1.Dispose();   
            DataView dv = null;
            DataView dv2 = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass where ParentID =0 and IsShow=1 order by ClassSort ", "HR_WareClass");

            int intI = 0;
            int j = 0;
            System.Text.StringBuilder strBuild = new System.Text.StringBuilder();
            string strHref="";
            int iSort = 0;

            // Cleared first because all the markup is built by appending onto Literal1.Text.
            Literal1.Text = "";

            for (intI = 0; intI < dv2.Count; intI++)
            {
                iSort = iSort + 1;

                // A new block opens at intI 0, 3, 6 and so on. iSort counts 1 to 6 and is reset at
                // 6, so the opening at iSort 1 uses class_item and the one at iSort 4 uses
                // class_item01, giving class_item, class_item01, class_item, and so on.
                if (intI % 3 == 0)
                {

                    if (iSort > 3 & iSort <= 6)
                    {
                        Literal1.Text = Literal1.Text + " <div class='class_item01'><ul class='classDetail'>";
                    }
                    else
                    {
                        Literal1.Text = Literal1.Text + " <div class='class_item'><ul class='classDetail'>";
                    }
                }

                if (iSort == 6)
                {
                    iSort = 0;
                }

                
                // One query per top-level class, with the parent id taken from the outer row.
                dv = DataSqlHelper.Instance.ExecuteDataView("select  WareClassId,Name from HR_WareClass where IsShow=1 and ParentID=" + dv2[intI]["WareClassId"].ToString() + "  order by ClassSort ", "HR_WareClass");
                for (j = 0; j < dv.Count; j++)
                {
                    // Example: parent 5, child 12 and CreateHtml "1" give Sell/1/5/12.html, a
                    // relative link, while the 更多 link below starts with a slash.
                    strHref="Sell/1/"+dv2[intI]["WareClassId"].ToString()+"/"+dv[j]["WareClassId"].ToString()+strUrl;
                    strBuild.Append("<a href='" + strHref.ToString() + "' target='_blank' >" +
                        HttpUtility.HtmlEncode(dv[j]["Name"].ToString()) + "</a>");

                    // The separator goes only between children, never after the last one.
                    if (j < dv.Count - 1)
                    {
                        strBuild.Append("&nbsp;&nbsp;|&nbsp;&nbsp;");
                    }
                   
                }
                // A class with children gets one more separator and a 更多 link to the parent's
                // page; a class with none gets an empty h2 and no 更多.
                if (dv.Count > 0)
                {
                        strBuild.Append("&nbsp;&nbsp;|&nbsp;&nbsp;");
                        strBuild.Append("<a href='/Sell/1/" + dv2[intI]["WareClassId"].ToString() + strUrl + "' target='_blank' >" + "更多" + "</a>");
                }

                strHref = "Sell/1/" + dv2[intI]["WareClassId"].ToString() + strUrl;

                Literal1.Text = Literal1.Text + " <li><h1><a href='" + strHref + "' target='_blank' >" + HttpUtility.HtmlEncode(dv2[intI]["Name"].ToString()) + "</a></h1>";

                Literal1.Text = Literal1.Text + "<h2>" + strBuild.ToString();
                Literal1.Text = Literal1.Text + "</h2>";
                Literal1.Text = Literal1.Text + "</li>";

                // Empties the builder so the next class starts with no child links.
                strBuild.Remove(0, strBuild.Length);

                // Closes the block after every third class or after the last one, so a final group
                // of one or two is still closed; with no top-level rows nothing is written.
                if ((intI+1)%3 ==0  || (intI + 1) == dv2.Count)
                {
                    Literal1.Text = Literal1.Text + " </ul><div class='clear_all'></div></div>";
                }

            }

            

        }


        protected void Page_Load(object sender, System.EventArgs e)
        {

            if (!Page.IsPostBack)
            {
                GridDataBind();
            }
        }
    }
}
