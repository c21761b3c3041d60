/*
 * Renders one news article with its comments and posts new comments. On first load, Page_Load
 * reads the article's NewsRight value through CheckRight and sends visitors without the needed
 * session to sign-in or the Apply_Trust page. It then calls GridDataBind, which does all of the
 * page's work: it binds the comments, increments the hit count, fills the article labels, image
 * and breadcrumb, cuts the content into "[page]" sections and builds previous, next and related
 * links. Grid paging re-runs GridDataBind, and the go-to box redirects to a page URL.
 * SaveButton1_Click stores a comment, either anonymously or after matching a username and MD5
 * password hash in HR_CompanyUser. Every handler parses NewsId from the query string with
 * int.Parse, so a missing or non-numeric value throws.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Quatalin.SystemManage;
using Quatalin.SystemManage.Controls;
using Quatalin.SystemManage.SqlHelper;

using JalneMex;
using JalneMex.Data;
using JalneMex.Service;
using JalneMex.Web;
using JalneMex.Web.Service;

using System.Data.SqlClient;
using SystemControls.SqlHelper;

namespace PelviLin.news
{
    public partial class News_View : PelviLin.PririVik_Base.FrontPage
    {
        /// <summary>
        /// 设置新闻页面的title
        /// </summary>
        protected string NewsTitle ="";
                
        /// <summary>
        /// Returns the article's NewsRight column as text, which Page_Load reads as "2" (sign-in
        /// needed) or "3" (sign-in plus member type "2"). If no row matches, Response.Redirect ends
        /// the response, so the dv[0] read below runs only when a row exists.
        /// </summary>
        private string CheckRight()
        {
            int NewsId = int.Parse(Request.QueryString["NewsId"].ToString());
            
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select  * from HR_NewsInfor where NewsId=" + NewsId + "", "HR_NewsInfor");
            if (dv.Count == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=5");
            }
            return dv[0]["NewsRight"].ToString();
        }

        #region 事件
        /// <summary>
        /// GridDataBind does all of the page's work, so each grid page change also repeats every
        /// query and increments HitNum again.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            //翻页重新绑定数据
            GridDataBind();
        }
        #endregion

        #region 方法 

        #region 数据格式化
        /// <summary>
        /// daagrid数据格式化
        /// </summary>
        private void FormatData()
        {
            int i = 0;
            JudgeFunction jf = new JudgeFunction();
            
            // Cuts each row's Label3 text to 20 through GetSubString and always appends "....",
            // even when the text was already short.
            for(i=0;i<EzBaseDataGrid1.Items.Count;i++)
            {
                Label lb = (Label)EzBaseDataGrid1.Items[i].FindControl("Label3");
                lb.Text = CommonService.Instance.GetSubString(lb.Text, 20) + "....";
            }
        }
        #endregion
        

        /// <summary>
        /// Jumps to a content page typed in TextBox1. It does nothing when the box is empty or the
        /// article has one page, and Convert.ToInt32 throws on non-numeric input.
        /// </summary>
        protected void Go_TO_Click(object sender, ImageClickEventArgs e)
        {
            //跳转到指定页
            int NewsId = int.Parse(Request.QueryString["NewsId"].ToString());

            int PageCount = Convert.ToInt32(LabelPageCount.Text);
            // LabelPageCount holds the page count written by GridDataBind on the first load and
            // carried across the postback.
            if (TextBox1.Text != "" && PageCount != 1)
            {
                int PageIndex = 0;
                int page_go = Convert.ToInt32(TextBox1.Text.Trim());
                if (page_go <= 0)
                {
                    page_go = 1;
                }
                // Clamps the target to the existing pages. For example, with PageCount 5, an input
                // of 9 gives PageIndex 4 and a redirect to page 5, while an input of 0 is raised
                // to 1 and opens page 1.
                if (page_go <= 0) PageIndex = 0;
                else if (page_go >= PageCount + 1) PageIndex = PageCount - 1;
                else PageIndex = page_go - 1;
                ViewState["Page"] = page_go;
                
                // Page URLs take the form ~/News/{page}/{NewsId} plus the HRhtml suffix. The
                // lnkPrev, lnkNext, lnkhead and lnklast links are built the same way.
                Response.Redirect("~/News/" + (PageIndex + 1) + "/" + NewsId + HRhtml);                
   
            }
        }
        

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void GridDataBind()
        {
            JudgeFunction jf = new JudgeFunction();
            // The whole body runs only when ContactKey reports a NewsId key among the query string
            // keys. Otherwise every label keeps its markup default.
            if (Request.QueryString.Count > 0 && ContactKey(Request.QueryString.AllKeys, "NewsId") == true)
            {
                //查询该新闻的评论
                int NewsId = int.Parse(Request.QueryString["NewsId"].ToString());
                
                // SayType 1 marks comments on news. SaveButton1_Click writes the same value, so
                // new comments appear in this list.
                string sql_Say = "select  * from HR_Comment where  SayType=1 and ObjectId=" + NewsId + "";
                DataView dv_Say = new DataView();
                dv_Say = DataSqlHelper.Instance.ExecuteDataView(sql_Say, "HR_Comment");
                EzBaseDataGrid1.DataSource = dv_Say;
                EzBaseDataGrid1.DataBind();
                //格式化数据
                FormatData();
                //显示出评论的人数
                dv_Say = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count1 from HR_Comment where  SayType=1 and ObjectId=" + NewsId + "", "SMT_Language");
                // The comment count comes from a separate COUNT query, so Label4 shows the total
                // across all grid pages.
                Label4.Text = dv_Say[0]["count1"].ToString();
                
                //定义起始位置
                int pageIndex = 1;
                //判断是否存在pageid
                if (ContactKey(Request.QueryString.AllKeys, "Page") == true)
                {
                    // The requested content page is clamped at the pagenumber step below, so a
                    // value out of range only moves to the nearest page. A value that is not a
                    // number still throws here.
                    pageIndex = int.Parse(Request.QueryString["Page"].ToString());
                }

                
                //更新新闻的点击次数
                DataSqlHelper.Instance.ExecuteNonQuery("Update HR_NewsInfor set HitNum = HitNum + 1 where NewsId=" + NewsId + "");

                
                DataView dv = null;
                //查询已经保存的信息
                string sql00 = "select * from HR_NewsInfor where NewsId=" + NewsId + "";               
               
                // The article row is read again after the update. CheckRight has already
                // redirected away when the row is missing.
                dv = DataSqlHelper.Instance.ExecuteDataView(sql00, "HR_NewsInfor");

                //赋值                
                BaseLabel5.Text = dv[0]["Content"].ToString();
                BaseLabel1.Text = dv[0]["NewsTitle"].ToString();
                BaseLabel2.Text = dv[0]["HitNum"].ToString();
                NewsTitle= dv[0]["NewsTitle"].ToString()+" - ";
                BaseLabel3.Text = dv[0]["SendDate"].ToString();
                BaseLabel4.Text = dv[0]["NewsResource"].ToString();
                //是否允许评论
                if (dv[0]["CanSay"].ToString() == "0")
                {
                    SystemPanel1.Visible = false;
                    Say.Visible = false;
                }
                

                //图片
                if (dv[0]["NewsImageName"].ToString() != "")
                {
                    Image1.Visible = true;
                    // Images are served from ../UploadFiles/News/ under the stored file name. With
                    // no file name, the control is hidden and given zero size.
                    Image1.ImageUrl = "../UploadFiles/News/" + dv[0]["NewsImageName"].ToString() + "";                   
                }
                if (dv[0]["NewsImageName"].ToString() == "")
                {
                    Image1.Visible = false;
                    Image1.Height = 0;
                    Image1.Width = 0;
                }
                //显示当前位置
                dv_Say = DataSqlHelper.Instance.ExecuteDataView("select * from HR_NewsClass where ID=" + dv[0]["NewsClassId"].ToString(), "HR_NewsClass");                
                // Builds the breadcrumb from the article's class and that class's ParentID parent.
                // Either link is left untouched when its HR_NewsClass row is missing.
                if (dv_Say.Count > 0)
                {
                    HyperLink2.Text = dv_Say[0]["Name"].ToString();
                    HyperLink2.NavigateUrl="/NewsList/" + dv[0]["NewsClassId"].ToString()+HRhtml;
                    DataView dv1 = DataSqlHelper.Instance.ExecuteDataView("select * from HR_NewsClass where ID=" + dv_Say[0]["ParentID"].ToString(),"HR_NewsClass");
                    if (dv1.Count >0)
                    {
                        HyperLink1.Text = dv1[0]["Name"].ToString();
                        HyperLink1.NavigateUrl ="/NewsList/" + dv1[0]["id"].ToString()+HRhtml;
                    }
                }


                // Splits the content at each "[page]" marker into 1-based slots of str, and slot 0
                // stays unused. For example, "A[page]BBBBB" gives str[1]="A" and str[2]="BBBBB"
                // with pagenumber 2. Content without a marker gives str[1] equal to the whole text
                // and pagenumber 1.
                string meno = dv[0]["Content"].ToString();
                //截取内容,需要分页的内容
                int page = -4;
                int pagenumber = 0;
                int start = 0;
                // The array has one slot per Split piece plus the unused slot 0, which is exactly
                // enough for pagenumber to reach the piece count.
                string[] str = new string[meno.Split(new string[] { "[page]" }, StringSplitOptions.None).Length + 1];
                do
                {
                    // Each search resumes 4 characters past the previous hit. The first pass
                    // starts at index 0 because page begins at -4.
                    page = page + 4;
                    page = meno.IndexOf("[page]", page);
                    if (page != -1)
                    {
                        pagenumber = pagenumber + 1;

                        str[pagenumber] = meno.Substring(start, Math.Abs(page - start));

                        // Skips the six characters of the "[page]" marker, so the next section
                        // begins right after it.
                        start = page + 6;
                    }

                } while (page != -1);
                // The text after the last marker, or the whole text when there is none, becomes
                // the final page.
                str[++pagenumber] = meno.Substring(start);

                lblPageCount.Text = pagenumber.ToString();
                // Keeps the page between 1 and pagenumber. For example, Page=7 with 3 pages shows
                // page 3, and Page=0 shows page 1.
                pageIndex = Math.Max(1, Math.Min(pageIndex, pagenumber));
                int pagenumid = pageIndex;
                

                lblCurrentPage.Text = pageIndex.ToString();

                //分页设置
                LabelPageCount.Text = pagenumber.ToString();

                // The pager panel is shown only when the content has two or more pages.
                if (pagenumber <= 1)
                {
                    Panel1.Visible = false;
                }

                if (pagenumber > 0)
                {
                    
                    BaseLabel5.Text = (str[pagenumid]);
                    // On the first page, the previous and first links are disabled, and on the
                    // last page the next and last links are. For example, page 1 of 3 disables
                    // prev and head, points next to page 2 and points last to page 3.
                    if (pagenumid != 1)
                    {
                        lnkPrev.NavigateUrl = "~/News/" + System.Convert.ToString(pagenumid - 1) + "/" + NewsId + HRhtml;
                    }
                    else
                    {
                        lnkPrev.Enabled = false;
                    }
                    if (pagenumid != pagenumber)
                    {
                        lnkNext.NavigateUrl = "~/News/" + System.Convert.ToString(pagenumid + 1) + "/" + NewsId + HRhtml;
                    }
                    else
                    {
                        lnkNext.Enabled = false;
                    }
                    if (pagenumid != 1)
                    {
                        lnkhead.NavigateUrl = "~/News/1/" + NewsId + HRhtml;
                    }
                    else
                    {
                        lnkhead.Enabled = false;
                    }
                    if (pagenumid != pagenumber)
                    {
                        lnklast.NavigateUrl = "~/News/" + pagenumber + "/" + NewsId + HRhtml;
                    }
                    else
                    {
                        lnklast.Enabled = false;
                    }

                    BaseLabel5.Text = (str[pagenumid]);
                }
                else
                {
                    LabelPageCount.Text = "1";
                }

                //读取上一篇和下一篇的标题
                string link = "";
                int linkId = 0;
                // The previous and next articles are the nearest lower and higher NewsId across
                // all classes, with titles cut to 18. Their links use /News/{id} without a page
                // number.
                dv_Say = DataSqlHelper.Instance.ExecuteDataView("select  top 1 NewsId,NewsTitle from HR_NewsInfor where NewsId<" + dv[0]["NewsId"].ToString() + " order by NewsId desc", "HR_NewsInfor");
                if (dv_Say.Count > 0)
                {
                    link = "/News/" + dv_Say[0]["NewsId"].ToString() + HRhtml;
                    Literal1.Text = "<a href='" + link + "' target='_blank' >" + CommonService.Instance.GetSubString(dv_Say[0]["NewsTitle"].ToString(), 18) + "</a></li>";
                }
                
                dv_Say = DataSqlHelper.Instance.ExecuteDataView("select  top 1 NewsId,NewsTitle from HR_NewsInfor where NewsId>" + dv[0]["NewsId"].ToString() + " order by NewsId", "HR_NewsInfor");
                if (dv_Say.Count > 0)
                {
                    link = "/News/" + dv_Say[0]["NewsId"].ToString() + HRhtml;
                    Literal2.Text = "<a href='" + link + "' target='_blank' >" + CommonService.Instance.GetSubString(dv_Say[0]["NewsTitle"].ToString(), 18) + "</a></li>";
                }
                //读取相关新闻
                if (dv[0]["NewsKey"].ToString() != "")
                {
                    // Related news means up to 12 other articles whose NewsKey contains this
                    // article's whole key as a substring, with single quotes doubled. Each title
                    // is cut to 17 and appended as a list item.
                    dv_Say = DataSqlHelper.Instance.ExecuteDataView("select top 12 NewsId,NewsTitle from HR_NewsInfor where NewsId<>" + dv[0]["NewsId"].ToString() + " and NewsKey like '%" + dv[0]["NewsKey"].ToString().Replace("'", "''") + "%'", "HR_NewsInfor");
                    if (dv_Say.Count > 0)
                    {
                        
                        for (linkId = 0; linkId < dv_Say.Count; linkId++)
                        {
                            link = "/News/" + dv_Say[linkId]["NewsId"].ToString() + HRhtml;
                            string old = Literal3.Text;
                            Literal3.Text = old+"<li>·<a href='" + link + "' target='_blank' >" + CommonService.Instance.GetSubString(dv_Say[linkId]["NewsTitle"].ToString(), 17) + "</a></li>";
                        }                        
                    }
                    else
                    {                        
                        Literal3.Text ="暂无相关新闻";
                    }
                }
                else
                {
                    Literal3.Text = "暂无相关新闻";
                }
                if (dv != null) { dv.Dispose(); }
                if (dv_Say != null) { dv_Say.Dispose(); }
            }
        }
        #endregion

        #region 页面加载
        /// <summary>
        /// 页面加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // Runs only on the first request, so the comment-save and grid-paging postbacks skip
            // the access check and the rebinding here.
            if (!Page.IsPostBack)
            {
                //调用页面种类的样式
                ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(News);</script>");


                //初始化页面TITLE
                DropDownList DropDownList = (DropDownList)Header1.FindControl("DropDownList1");
                // Selects "News" in the header's DropDownList1 so the site search is set to news.
                DropDownList.SelectedValue = "News";

                SeoQuery("10");

                //panel初始化基本信息
                SystemPanel1.CreatePrimaryKeys("Id");

                int NewsId = int.Parse(Request.QueryString["NewsId"].ToString());
                string Right=CheckRight();

                // For articles with right "2" and no FrontUserId in the session, the article URL
                // and the index page are stored in the session. A script then moves the top window
                // to signin, and Response.End stops all further processing.
                if (Right == "2" && Session["FrontUserId"] == null)
                {
                    Session["openpage"] = "/News/" + NewsId + HRhtml;
                    Session["returnpage"] = "/Index" + HRhtml;
                    Response.Write("<script language='javascript'>");
                    Response.Write("top.location.href='" + signin + "';");
                    Response.Write("</script>");
                    Response.End();
                }
                // Right "3" also needs a signed-in user whose FrontMemberType is "2". Other
                // signed-in users are sent to Apply_Trust.aspx.
                if (Right == "3")
                {
                    if (Session["FrontUserId"] == null)
                    {
                        Session["openpage"] = "/News/" + NewsId + HRhtml;
                        Session["returnpage"] = "/Index" + HRhtml;
                        Response.Write("<script language='javascript'>");
                        Response.Write("top.location.href='" + signin + "';");
                        Response.Write("</script>");
                        Response.End();
                    }
                    else
                    {
                        if (Session["FrontMemberType"].ToString() != "2")
                        {
                            Response.Redirect("/Member/Apply_Trust.aspx");
                        }
                    }
                }
                GridDataBind();
            }
        }
        #endregion

        /// <summary>
        /// 保存
        /// </summary>
        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            //获取新闻Id 
            
            int NewsId=int.Parse(Request.QueryString["NewsId"].ToString());
            //保存评论信息
            if(CheckBox1.Checked==false)
            {
                // Username and password are required only when CheckBox1, the anonymous option, is
                // unchecked. Comment text is required in both cases.
                if (BaseTextBox1.Text == "")
                {
                    RegisterMessageBox("请输入用户名！");
                    return;
                }
                if (BaseTextBox2.Text == "")
                {
                    RegisterMessageBox("请输入密码！");
                    return;
                }
                
            }
            if (MuliteTextBox1.Text == "")
            {
                RegisterMessageBox("请输入评论内容！");
                return;
            }
            //添加保存方法
            if (CommonService.Instance.PromiteSql(SystemPanel1) == true)
            {
                RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
                return;
            }
            DataView dv = new DataView();
            string sql = "";
            string username = "";
            string pwd = "";
            username = BaseTextBox1.Text.Trim();
            pwd = BaseTextBox2.Text.Trim();
            if (CheckBox1.Checked == true)
            {
                // The anonymous path saves without any account check, and the stored Username is
                // overwritten with the anonymous label.
                DataRow newDr1 = WebDataService.CreateNewDr(SystemPanel1);

                newDr1["Username"] = "匿名";

                newDr1["AddDate"] = DateTime.Now;
                newDr1["ObjectId"] = NewsId;
                // ObjectName takes the article title from BaseLabel1, which was set on the first
                // load and kept through view state across this postback.
                newDr1["ObjectName"] = BaseLabel1.Text.Trim();
                newDr1["SayType"] = "1";
                SystemPanel1.SaveDataUseMaxNo(newDr1, "Id");
                // The success script reloads the current URL, and the reload is a fresh GET, so
                // the grid and count show the new comment.
                ClientScript.RegisterStartupScript(this.GetType(), "", " <script>alert('评论发表成功');window.location.href=window.location.href </script>");

            }
            else
            {
                // The user is looked up by exact userName with quotes doubled. The subquery brings
                // in the company name under the alias HR_CompanyUser.
                sql = "select HR_CompanyUser.*,(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_CompanyUser.UserId) as HR_CompanyUser from HR_CompanyUser where userName='" + username.Replace("'", "''") + "'";
                dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_CompanyUser");
                
                if (dv.Count > 0)
                {
                    // The stored Password must equal the MD5 hash, computed by HashCryptString, of
                    // the trimmed password followed by a fixed suffix. A mismatch only shows a
                    // message and saves nothing.
                    if (dv[0]["Password"].ToString() == HashCryptString(pwd + "{PASSWORD_SALT}", "MD5"))
                    {
                        //写入评论信息
                        DataRow newDr = WebDataService.CreateNewDr(SystemPanel1);

                        // On this path Username is not set here, so it keeps whatever value
                        // CreateNewDr took from SystemPanel1.
                        newDr["AddDate"] = DateTime.Now;
                        newDr["ObjectId"] = NewsId;
                        newDr["ObjectName"] = BaseLabel1.Text.Trim();
                        newDr["SayType"] = "1";
                        SystemPanel1.SaveDataUseMaxNo(newDr, "Id");
                        
                        
                        ClientScript.RegisterStartupScript(this.GetType(), "", " <script>alert('评论发表成功');window.location.href=window.location.href </script>");
                    }
                    else
                    {
                        RegisterMessageBox("输入密码不正确，请重新输入！");
                    }
                }
                else
                {
                    RegisterMessageBox("用户名不存在！");
                }
            }
            
            if (dv != null) { dv.Dispose(); }
        }
               

       
    }
}
