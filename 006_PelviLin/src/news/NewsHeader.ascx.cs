/*
 * Code-behind for the news header user control, which provides the login and password-recovery
 * buttons and a news search form. Every request reads site settings into the protected string
 * fields: the member label, the hotline, the page extension and the sign-in link. On the first
 * load it also fills the class drop-down with the children of class 1. Submitting the search runs
 * NewsFilter, which turns the form values into SQL condition fragments. For a chosen class it uses
 * GetChildS to add that class and every class beneath it, stores the result in the session and
 * redirects to the news list.
 */
using System;
using System.Web;
using System.Data;
using System.Collections;
using Ajax;
using JalneMex.Web.UI.WebControls.EzDataGrid;
using JalneMex.Web.UI.WebControls.EzPanel;
using Quatalin.SystemManage.SqlHelper;
using PelviLin.PririVik_Base.SystemAjax;
using PelviLin.PririVik_Base;
using JalneMex.Service;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace PelviLin.news
{
    /// <summary>
    /// NewsHeader 的摘要说明
    /// </summary>
    public class NewsHeader : System.Web.UI.UserControl
    {
        #region 成员变量
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.ImageButton ImageButton2;
        protected System.Web.UI.WebControls.Label Label2;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        /// <summary>
        /// Keeps this default unless the st column of the first HR_BaseInfor row is non-empty.
        /// </summary>
        protected string HighMember = "诚信通";
        protected string HotTel = "";
        /// <summary>
        /// Becomes ".html" or ".aspx" according to the CreateHtml setting, and stays empty when
        /// HR_OperateInfor has no rows.
        /// </summary>
        protected string HRhtml = "";
        /// <summary>
        /// The sign-in page URL, reset in Page_Load on every request, so the click handlers that
        /// run after Page_Load can rely on it.
        /// </summary>
        protected string signin = "";
        #endregion
        #region 非成员过程
        /// <summary>
        /// 查询下级
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="childList"></param>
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

            string Str = "select * from HR_NewsClass where ParentID=" + parentId.ToString();//管理系统中栏目ID放在HR_NewsClass的id中，而管理系统左侧模块下的栏目id放在HR_NewsClass的parentId中
            DataView DV = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(Str, "HR_NewsClass");

            for (int i = 0; i < DV.Count; i++)
            {
                childList.Add(DV[i]["Id"].ToString());
                Str = "select * from HR_NewsClass where ParentID=" + DV[i]["Id"].ToString();
                DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(Str, "HR_NewsClass");
                if (dv.Count > 0)
                {
                    GetChildS(DV[i]["Id"].ToString(), childList);
                }
            }
            if (DV != null)
            {
                DV.Dispose();
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// （登陆按钮）页面跳转--跳转前记住该页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // RedirectionT is given the key WareLogin and the response.
            PelviLin.HRb2b_Base.NavigateManage.Instance.RedirectionT("WareLogin", Response);
        }
        /// <summary>
        /// （找回密码按钮）页面跳转--跳转前记住该页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            ///点击“找回密码”时,删除session，防止绕过安全验证
            if (Session["returnpage"] != null)
            {
                Session["returnpage"] = null;
            }

            if (Session["openpage"] != null)
            {
                Session["openpage"] = null;
            }
            if (Session["Right"] != null)
            {
                Session["Right"] = null;
            }

            // A user who is still signed in is sent to the CompanyLogin target; anyone else goes
            // to the signin URL chosen in Page_Load.
            if (Session["FrontUserId"] != null)
            {
                PelviLin.HRb2b_Base.NavigateManage.Instance.RedirectionT("CompanyLogin", Response);
            }
            else
            {
                Response.Redirect(signin);
            }
        }
        #endregion


        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="dropDown">绑定对象</param>
        /// <param name="upId">绑定id</param>
        /// <param name="first">绑定文本</param>
        private void NewsClass(JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList dropDown, int upId, string first)
        {
            DataView DV = new DataView();
            DV = DataSqlHelper.Instance.ExecuteDataView("select * from HR_NewsClass where ParentID=" + upId.ToString(), "HR_NewsClass");
            dropDown.BindList(DV, "Name", "Id", new ListItem(first, "0"));
            if (DV != null)
            {
                DV.Dispose();
            }
        }

        private void NewsFilter()
        {
            #region sql语句组合
            // Each condition starts with " and ", so the finished string can be appended to an
            // existing WHERE clause; with no criteria it stays empty.
            string filter = "";
            // Request.Params.ToString() throws if txt1, txt2 or txt3 is absent from the request.
            // The keyword is matched against both title and content, with its quotes doubled.
            if (Request.Params["txt1"].ToString() != "")
            {
                string s = Request.Params["txt1"].ToString().Replace("'", "''");
                filter = filter + " and (HR_NewsInfor.NewsTitle like '%" + s + "%' or HR_NewsInfor.Content like '%" + s + "%')";
            }
            if (BaseDropDownList1.SelectedItem.Value != "0")
            {
                int nsId = int.Parse(BaseDropDownList1.SelectedItem.Value);
                ArrayList childList = new ArrayList();
                // The chosen class and all its descendants are joined with commas, so the example
                // tree gives "NewsClassId in (3,8,12,9)".
                GetChildS(nsId.ToString(), childList);
                string s = "";
                for (int i = 0; i < childList.Count; i++)
                {
                    if (i == 0)
                    {
                        s = childList[i].ToString();
                    }
                    else
                    {
                        s = s + "," + childList[i].ToString();
                    }
                }
                filter = filter + " and HR_NewsInfor.NewsClassId in (" + s + ")";

            }
            // The start and end boxes are skipped while they still hold their placeholder text.
            // BeginDate is cut to a yyyy-mm-dd string by style 120, so the limits compare as text
            // and only work when typed in that same form.
            if (Request.Params["txt2"].ToString() != "开始时间")
            {
                filter = filter + " and convert(varchar(10),HR_NewsInfor.BeginDate,120)>='" + Request.Params["txt2"].ToString().Replace("'", "''") + "'";
            }

            if (Request.Params["txt3"].ToString() != "截止时间")
            {
                filter = filter + " and convert(varchar(10),HR_NewsInfor.BeginDate,120)<='" + Request.Params["txt3"].ToString().Replace("'", "''") + "'";
            }

            // The second and third radio buttons limit results to State 4 or State 3; the first
            // adds no condition.
            if (BaseRadioButton2.Checked)
            {
                filter = filter + " and HR_NewsInfor.State=4";
            }
            if (BaseRadioButton3.Checked)
            {
                filter = filter + " and HR_NewsInfor.State=3";
            }
            #endregion
            Session["NewsFilter"] = filter;//列表页从会话取条件，不从网址取SQL
            Response.Redirect("/News/NewsList.aspx?Filter=" + Server.UrlEncode(filter));//列表页
        }

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            ///客服与关于热线电话号码确认 
            DataView DV1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * From HR_BaseInfor", "HR_BaseInfor");
            if (DV1.Count > 0)
            {
                if (DV1[0]["st"].ToString() != "")
                {
                    HighMember = DV1[0]["st"].ToString();
                }
                if (DV1[0]["er"].ToString() != "")
                {
                    HotTel = DV1[0]["er"].ToString();
                }
            }
            DataView DV = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * From HR_OperateInfor", "HR_OperateInfor");
            if (DV.Count > 0)
            {
                // A CreateHtml value of "1" switches links to the static .html pages; any other
                // value uses .aspx.
                if (DV[0]["CreateHtml"].ToString() == "1")
                {
                    HRhtml = ".html";
                    signin = "/Member/signin.html";

                }
                else
                {
                    HRhtml = ".aspx";
                    signin = "/Member/signin.aspx";
                }
            }
            if (this.Page.IsPostBack == false)
            {
                if (Session["FrontUserId"] != null)
                {
                    Label2.Text = Session["FrontUserId"].ToString();
                }
                // Class 1 is the root whose direct children fill the search drop-down. LookCheck
                // and DateCheck attach client-side checks that can cancel the login and search
                // postbacks.
                NewsClass(BaseDropDownList1, 1, "选择分类");
                ImageButton1.Attributes["onclick"] = "javascript:return LookCheck();";
                SaveButton1.Attributes["onclick"] = "javascript:return DateCheck();";
            }
        }

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // Searching means building the filter and redirecting, so no code after this call
            // runs.
            NewsFilter();
        }

    }
}
