/*
 * Shows a list of job postings whose state is 3 or 4, then rewrites the links inside each bound
 * row. On first load Page_Load calls GridDataBind, which queries HR_JobInfor with the row count
 * taken from SelectRow, binds the result to DataList1, and only then calls FormatData. FormatData
 * reads the first HR_OperateInfor row to choose the link suffix and the form of the second link.
 * It then walks the bound items, passing each title through CommonService.GetSubString with
 * SelectLength and setting URLs from the item labels. DateVisible set to "1" makes Label4 visible
 * in every item.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Service;
using SystemControls.SqlHelper;

namespace PelviLin.UserControl
{
    /// <summary>
    ///		AutoJob 的摘要说明。
    /// </summary>
    public class AutoJob : System.Web.UI.UserControl
    {

        // 声明显示日期的变量
        private string _DateVisible;
        /// <summary>
        /// Filled by GridDataBind; FormatData expects each item to hold HyperLink1, HyperLink2,
        /// Label1, Label2 and Label3, plus Label4 when DateVisible is "1", and a missing one fails
        /// when it is used.
        /// </summary>
        protected System.Web.UI.WebControls.DataList DataList1;

        // 声明截取文字的长度
        private int _SelectLength;

        // 声明是否显示列表的变量
        private string _SelectRow;
        /// <summary>
        /// 显示日期属性
        /// </summary>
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

        /// <summary>
        /// 截取长度属性
        /// </summary>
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

        /// <summary>
        /// 显示列表的属性
        /// </summary>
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

        /// <summary>
        /// Must run after DataList1.DataBind, because it edits the controls of the items already
        /// created rather than the data.
        /// </summary>
        private void FormatData()
        {
            int i = 0;
            JudgeFunction f1 = new JudgeFunction();


            string sql = "select * From HR_OperateInfor";
            DataView dv1 = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_OperateInfor");

            string StrHtml = "";
            string StrTwo = "";
            string StrB1 = "";
            // With no HR_OperateInfor row, StrHtml, StrTwo and StrB1 all stay empty, so no suffix
            // is added and the second link takes the ~/ form.
            if (dv1.Count > 0)
            {
                string createhtml = dv1[0]["CreateHtml"].ToString();
                if (dv1[0]["CreateHtml"].ToString() == "1")
                {
                    StrHtml = ".html";
                }
                else
                {
                    StrHtml = ".aspx";
                }
                // Only when TwoConfirm is exactly "1" does StrTwo become "1", and TwoBack is then
                // kept as the text appended after the host in the second link.
                if (dv1[0]["TwoConfirm"].ToString() == "1")
                {
                    StrTwo = dv1[0]["TwoConfirm"].ToString();
                    StrB1 = dv1[0]["TwoBack"].ToString();
                }
            }
            if (dv1 != null)
                dv1.Dispose();   

            for (i = 0; i < DataList1.Items.Count; i++)
            {
                HyperLink hl = (HyperLink)DataList1.Items[i].FindControl("HyperLink1");

                // 截取文字
                hl.Text = CommonService.Instance.GetSubString(hl.Text, SelectLength);
            
                HyperLink hl2 = (HyperLink)DataList1.Items[i].FindControl("HyperLink2");

                Label lb = (Label)DataList1.Items[i].FindControl("Label1"); 
                // Example: Label1 text " 42 " with CreateHtml "1" gives ~/JobView/42.html.
                hl.NavigateUrl = "~/JobView/" + lb.Text.Trim() + StrHtml;

                Label lb1 = (Label)DataList1.Items[i].FindControl("Label2");

                Label lbJobId = (Label)DataList1.Items[i].FindControl("Label3");
               
                if (StrTwo == "1")
                {
                    hl2.NavigateUrl = "http://" + lb1.Text.Trim() + StrB1;
                }
                else
                {
                    hl2.NavigateUrl = "~/" + lb1.Text.Trim() + StrHtml;
                }
                
                // Only the exact string "1" shows Label4; any other value leaves its visibility as
                // set in the markup.
                if (_DateVisible == "1")
                {
                    Label lb4 = (Label)DataList1.Items[i].FindControl("Label4");
                    lb4.Visible = true;
                }
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void GridDataBind()
        {
            // _SelectRow is placed straight after top, so it has to hold a row count as text.
            // date2 is the first five characters of BeginDate in style 110 (mm-dd-yyyy), that is
            // mm-dd. Rows in state 3 come before state 4, each group newest JobID first.
            string sql = "select top " + _SelectRow +
                " *,substring(CONVERT(varchar(12) , BeginDate, 110 ),1,5) as date2, (select template from HR_CompanyUser where HR_CompanyUser.UserId=HR_JobInfor.userid)  as Template,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_JobInfor.userid)  as UserName,(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_JobInfor.userid) as CompanyName from HR_JobInfor where state in(3,4)  order by state,JobID desc";


            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_JobInfor");

            // DataBind has already created the items by the time dv is disposed, so FormatData
            // reads the controls and not dv.
            DataList1.DataSource = dv;
            DataList1.DataBind();
            if (dv != null)
                dv.Dispose();   

            FormatData();



        }


        protected void Page_Load(object sender, System.EventArgs e)
        {

            // Only on the first request; on postback neither the query nor FormatData runs again.
            if (!Page.IsPostBack)
            {
                GridDataBind();
            }
        }
    }
}
