/*
 * Lists visible top-level ware categories (ParentID=0, IsShow=1) in DataList1 and then fills each
 * bound item. Label1 in every item supplies the category id. Label2 receives links to visible
 * subcategories, HyperLink1 and HyperLink2 get /Buy/ or /Sell/ URLs, and HyperLink2 shows a count
 * of current listings. ClassId, kept in view state, selects both the WareStyle filter text and the
 * Buy/Sell path. FormatData must run after DataBind because it works on the items that binding
 * creates.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Data;
using PelviLin.PririVik_Base;
using Quatalin.SystemManage.SqlHelper;
using System.Data.SqlClient;

namespace PelviLin.UserControl
{
    public class WareClassControl2 : System.Web.UI.UserControl
    {
        protected DataList DataList1;

        public int ClassId
        {
            get
            {
                // An unset ClassId reads as 1; the setter only stores ints, so int.Parse gets a
                // numeric string.
                return (ViewState["ClassId"] == null) ? 1 : int.Parse(ViewState["ClassId"].ToString());
            }
            set
            {
                ViewState["ClassId"] = value;
            }
        }

        private void FormatData(DataList datalist)
        {
            int i = 0;
            int j = 0;
            JalneMex.Service.JudgeFunction  JFun = new JalneMex.Service.JudgeFunction (); 
            string condition = "";
            string mylinkaddress="";
            DataView dataview2 = new DataView();
            
            string sql10 = "select * From HR_OperateInfor";
            DataView defaultset10 = DataSqlHelper.Instance.ExecuteDataView(sql10, "HR_OperateInfor");
            string extra="";
            string ClassName = "";
            if (defaultset10.Count > 0)
            {
                if (defaultset10[0]["CreateHtml"].ToString() == "1")
                {
                    extra = ".html";
                }
                else
                {
                    extra = ".aspx";
                }
            }
            // ClassId 1 to 6 map to WareStyle labels; any other value leaves ClassName empty, so
            // the count matches WareStyle=''.
            switch (ClassId)
            {
                case 1:
                    ClassName="供应";
                    break;
                case 2:
                    ClassName = "求购";
                    break;
                case 3:
                    ClassName = "合作";
                    break;
                case 4:
                    ClassName = "加工";
                    break;
                case 5:
                    ClassName = "代理";
                    break;
                case 6:
                    ClassName = "服务";
                    break;            
            }

            for (i = 0; i < datalist.Items.Count; i++)
            {
                // Each item template must contain Label1 holding the category id; if it is
                // missing, FindControl returns null and the next line throws.
                Label lblid = (Label)datalist.Items[i].FindControl("Label1");
                condition = "select  * from HR_WareClass where IsShow=1 and  ParentID=" + lblid.Text.ToString() + "  order by ClassSort ";
                dataview2 = DataSqlHelper.Instance.ExecuteDataView(condition, "HR_WareClass");

                Label label2 = (Label)datalist.Items[i].FindControl("Label2");

                HyperLink class1 = (HyperLink)datalist.Items[i].FindControl("HyperLink1");
                string strClassID = lblid.Text.ToString();
                HyperLink count1 = ((HyperLink)datalist.Items[i].FindControl("HyperLink2"));
                // Counts listings in this category with State 3 or 4 whose enddate is not before
                // now. The date is written with the server culture's ToString format.
                DataView countview = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_WareInfor where State in(3,4)  and BigId=" + strClassID.ToString()+"  and enddate>='"+System.DateTime.Now.ToString()+"' and WareStyle='"+ClassName+"'", "HR_WareInfor");
                // The count query always returns one row; a zero count leaves HyperLink2's text as
                // the template set it.
                if (countview[0]["count1"].ToString() != "0")
                {
                    count1.Text = "(" + countview[0]["count1"].ToString() + ")";
                }
                // Only ClassId 2 uses /Buy/. Category 15 with CreateHtml "1" gives ~/Buy/2/15.html
                // for ClassId 2 and ~/Sell/1/15.html for ClassId 1.
                if (ClassId==2)
                {
                    class1.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + strClassID + extra;
                    count1.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + strClassID + extra;
                }
                else
                {
                    class1.NavigateUrl = "~/Sell/" + ClassId.ToString() + "/" + strClassID + extra;
                    count1.NavigateUrl = "~/Sell/" + ClassId.ToString() + "/" + strClassID + extra;
                }

                for (j = 0; j < dataview2.Count; j++)
                {
                    String smallclassid = dataview2[j]["WareClassId"].ToString();        
                    if (ClassId==2)
                    {
                        // Subcategory links go into raw HTML, where ~ would not be resolved, so
                        // they start with /, for example /Buy/2/15/40.html.
                        mylinkaddress = "/Buy/" + ClassId.ToString() + "/" + strClassID + "/" + smallclassid + extra;
                    }
                    else
                    {
                        mylinkaddress = "/Sell/" + ClassId.ToString() + "/" + strClassID + "/" + smallclassid + extra;
                    }
                    string temp = label2.Text;
                    // A separator follows every link, including the last, so Label2 ends with a
                    // trailing separator.
                    label2.Text = temp + "<a href='" + mylinkaddress.ToString() + "' target='_blank' class='a04'>" + dataview2[j]["Name"].ToString() + "</a>&nbsp;&nbsp;|&nbsp;&nbsp;";
                }
            }
            if (dataview2 != null)
            {
                dataview2.Dispose();
            }
            if (defaultset10 != null)
            {
                defaultset10.Dispose();
            }
        }

        private void GridDataBind()
        {
                string sqlString = "select  * from HR_WareClass where  IsShow=1 and ParentID=0  order by ClassSort";
                DataView defaultset = DataSqlHelper.Instance.ExecuteDataView(sqlString, "HR_WareClass");
                DataList1.DataSource = defaultset;
                // Disposing the view afterwards does no harm, because DataBind has already created
                // the items FormatData reads.
                DataList1.DataBind();
                if (defaultset != null)
                {
                    defaultset.Dispose();
                }
            
            FormatData(DataList1);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                GridDataBind();
            } 
        }
    }
}
