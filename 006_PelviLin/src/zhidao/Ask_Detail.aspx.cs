/*
 * Renders one question and its answers, and handles the actions a visitor can take on them. On a
 * first request, GridDataBind reads AskId from the query string, fills the page from the question
 * row, shows any accepted answer, and binds the other answers with State 3 or 4 to the grid.
 * FormatData then reveals per-row buttons by user. The button and grid handlers bookmark, open
 * popups, close the question, post an answer, accept it or delete it, deciding who may act from
 * the FrontUserId and SysUserId session values. Most handlers end by reassigning
 * window.location.href so the browser requests the page again and the first-load binding reruns
 * with fresh data.
 */
namespace PelviLin.zhidao
{
    using JalneMex.Web.UI.WebControls.EzDataGrid;
    using JalneMex.Web.UI.WebControls.EzLabel;
    using JalneMex.Web.UI.WebControls.EzTextBox;
    using PelviLin.PririVik_Base;
    using Quatalin.SystemManage.SqlHelper;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Depends on FrontPage members used below (RegisterMessageBox, ExecuteProcedure, IsAsker,
    /// ContactKey, SeoQuery) and treats a result of -1 from ExecuteProcedure as failure.
    /// </summary>
    public class Ask_Detail : FrontPage
    {
        protected AskHeader AskHeader1;
        protected Button Button1;
        protected Button Button2;
        protected Button Button3;
        protected Button Button4;
        protected Button Button5;
        protected EzBaseDataGrid EzBaseDataGrid1;
        protected PelviLin.Include.Footer Footer1;
        protected HtmlForm form1;
        protected PelviLin.zhidao.MyControl.HotQuestion HotQuestion1;
        /// <summary>
        /// Set to the logged-in front user id during binding, so page markup can read it.
        /// </summary>
        protected Label Label1;
        protected Literal Literal1;
        /// <summary>
        /// Holds the question's CentsAddNum from first-load binding; Button3_Click reads it back on
        /// postback to limit reward raises.
        /// </summary>
        protected Literal Literal13;
        protected Literal Literal18;
        protected Literal Literal19;
        protected Literal Literal2;
        protected Literal Literal20;
        protected Literal Literal21;
        protected Literal Literal22;
        protected Literal Literal3;
        protected Literal Literal4;
        protected Literal Literal5;
        protected Literal Literal6;
        protected Literal Literal7;
        protected Literal Literal8;
        protected MuliteLabel MuliteLabel1;
        protected MuliteTextBox MuliteTextBox1;
        protected Panel Panel1;
        protected Panel Panel2;
        protected Panel Panel3;

        /// <summary>
        /// Bookmarks the question for the logged-in user; without FrontUserId in session nothing
        /// happens and no message is shown.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (this.Session["FrontUserId"] != null)
            {
                string str = base.Request.QueryString["AskId"].ToString();
                long askId;
                if (!long.TryParse(str, out askId))
                {
                    return;
                }
                // Reformatting the parsed number means only its canonical digits reach the SQL
                // text, e.g. " 007" parses to 7 and is used as "7"; unparsable input ends the
                // handler silently.
                str = askId.ToString();
                System.Data.DataView view = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AskCollection where AskId=" + str.ToString() + " and UserId='" + this.Session["FrontUserId"].ToString().Replace("'", "''") + "'", "HR_AskCollection");
                // An existing row for this user and question blocks a second bookmark with a
                // message instead of inserting.
                if (view.Count > 0)
                {
                    base.RegisterMessageBox("您已经收藏过此信息，不允许重复收藏！");
                }
                else
                {
                    // The new Id is the current maximum plus one, e.g. a highest Id of 41 gives
                    // 42.
                    int maxNo = DataSqlHelper.Instance.GetMaxNo("Id", "HR_AskCollection") + 1;
                    string[][] parameterName = new string[][] { new string[] { "Id", maxNo.ToString() }, new string[] { "UserId", this.Session["FrontUserId"].ToString() }, new string[] { "AskId", str } };
                    if (base.ExecuteProcedure("dbo.PririVik_AskCollection_Add", parameterName) != -1)
                    {
                        base.ClientScript.RegisterStartupScript(base.GetType(), "", " <script>alert('收藏成功');window.location.href=window.location.href </script>");
                    }
                    else
                    {
                        base.ClientScript.RegisterStartupScript(base.GetType(), "", " <script>alert('操作失败');window.location.href=window.location.href </script>");
                    }
                    // The lookup view is disposed only on this insert branch.
                    if (view != null)
                    {
                        view.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the supplement page for this question in a popup via the client OpenBanner
        /// function, using the same digit normalisation as Button1_Click.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            string str = base.Request.QueryString["AskId"].ToString();
            long askId;
            if (!long.TryParse(str, out askId))
            {
                return;
            }
            str = askId.ToString();
            string scriptContent = "/zhidao/Ask_supplement.aspx?AskId=" + str;
            // The startup script key "qjp" is shared with Button3_Click; only one of the two runs
            // per postback.
            base.ClientScript.RegisterStartupScript(base.GetType(), "qjp", "<script>OpenBanner('" + scriptContent + "');</script>");
        }

        /// <summary>
        /// Refuses a third reward raise: a stored CentsAddNum of 2 shows the message, while 0 or 1
        /// opens the Ask_AddCents popup.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            if (int.Parse(this.Literal13.Text) >= 2)
            {
                base.RegisterMessageBox("不能提高悬赏超过2次！");
            }
            else
            {
                string str = base.Request.QueryString["AskId"].ToString();
                long askId;
                if (!long.TryParse(str, out askId))
                {
                    return;
                }
                str = askId.ToString();
                string scriptContent = "/zhidao/Ask_AddCents.aspx?AskId=" + str;
                base.ClientScript.RegisterStartupScript(base.GetType(), "qjp", "<script>OpenBanner('" + scriptContent + "');</script>");
            }
        }

        /// <summary>
        /// Closes the question without choosing an answer, which is why AnswerId "0" is passed;
        /// IsAsker must confirm the current user asked this question.
        /// </summary>
        protected void Button4_Click(object sender, EventArgs e)
        {
            string str = base.Request.QueryString["AskId"].ToString();
            if (!base.IsAsker(str))//只有提问人可以关闭问题
            {
                base.RegisterMessageBox("没有权限！");
                return;
            }
            string[][] parameterName = new string[][] { new string[] { "AskId", str }, new string[] { "AnswerId", "0" } };
            if (base.ExecuteProcedure("dbo.PririVik_CloseAsk", parameterName) != -1)
            {
                base.ClientScript.RegisterStartupScript(base.GetType(), "", " <script>alert('问题已关闭');window.location.href=window.location.href </script>");
            }
            else
            {
                base.ClientScript.RegisterStartupScript(base.GetType(), "", " <script>alert('操作失败');window.location.href=window.location.href </script>");
            }
        }

        /// <summary>
        /// Posts a new answer from the text box for the logged-in user; anonymous visitors get no
        /// server-side action.
        /// </summary>
        protected void Button5_Click(object sender, EventArgs e)
        {
            string str = "1";
            System.Data.DataView view = DataSqlHelper.Instance.ExecuteDataView("select  AnswerConfirm from HR_OperateInfor", "HR_OperateInfor");
            // The State for new answers comes from the first row's AnswerConfirm setting, falling
            // back to "1" when it is empty; GridDataBind lists only answers whose State is 3 or 4.
            if (view[0]["AnswerConfirm"].ToString() != "")
            {
                str = view[0]["AnswerConfirm"].ToString();
            }
            else
            {
                str = "1";
            }
            if (this.Session["FrontUserId"] != null)
            {
                string str2 = base.Request.QueryString["AskId"].ToString();
                // AnswerId is the current maximum plus one, as with bookmarks.
                int maxNo = DataSqlHelper.Instance.GetMaxNo("AnswerId", "HR_AnswerInfor") + 1;
                // Content is HTML-encoded before GetStringConvertHTML adds &nbsp; and <br>, so
                // user markup is escaped but the inserted tags survive, e.g. "a <b>\nc" becomes
                // "a&nbsp;&lt;b&gt;<br>c". ShortContent is taken from the raw text through
                // GetSubString with length 100.
                string[][] parameterName = new string[][] { new string[] { "AnswerId", maxNo.ToString() }, new string[] { "UserId", this.Session["FrontUserId"].ToString() }, new string[] { "AskId", str2 }, new string[] { "Content", GetStringConvertHTML(HttpUtility.HtmlEncode(this.MuliteTextBox1.Text.ToString())) }, new string[] { "State", str }, new string[] { "ShortContent", SystemControls.SqlHelper.CommonService.Instance.GetSubString(this.MuliteTextBox1.Text.ToString(), 100) } };
                if (base.ExecuteProcedure("dbo.PririVik_Ask_AnswerAdd", parameterName) != -1)
                {
                    base.ClientScript.RegisterStartupScript(base.GetType(), "", " <script>alert('发表成功');window.location.href=window.location.href </script>");
                }
                else
                {
                    base.ClientScript.RegisterStartupScript(base.GetType(), "", " <script>alert('发表失败');window.location.href=window.location.href </script>");
                }
            }
        }

        /// <summary>
        /// Handles two row commands. "Ok" accepts the row's answer, and "DeleteR" removes it. Each
        /// reads ids from literals inside the clicked row.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            string[][] parameterName;
            int itemIndex = e.Item.ItemIndex;
            Literal literal1;
            Literal literal2;
            Literal literal3;
            Literal literal4;
            if (e.CommandName == "Ok")
            {
                // In this row, Literal12 supplies AnswerId, Literal14 AskId, Literal17 Add_Cents
                // and Literal9 UserName for the procedure call below.
                literal1 = (Literal) this.EzBaseDataGrid1.Items[itemIndex].FindControl("Literal12");
                literal2 = (Literal) this.EzBaseDataGrid1.Items[itemIndex].FindControl("Literal14");
                literal3 = (Literal) this.EzBaseDataGrid1.Items[itemIndex].FindControl("Literal17");
                literal4 = (Literal) this.EzBaseDataGrid1.Items[itemIndex].FindControl("Literal9");
                // Acceptance is allowed only when IsAsker confirms the current user asked the
                // question in this row's Literal14.
                if (!base.IsAsker(literal2.Text))//只有提问人可以采纳答案
                {
                    base.RegisterMessageBox("没有权限！");
                    return;
                }
                // OkDate is the server's local time in its default string format.
                parameterName = new string[][] { new string[] { "AskId", literal2.Text.ToString() }, new string[] { "UserId", this.Session["FrontUserId"].ToString() }, new string[] { "AnswerId", literal1.Text.ToString() }, new string[] { "Add_Cents", literal3.Text.ToString() }, new string[] { "OkDate", System.DateTime.Now.ToString() }, new string[] { "UserName", literal4.Text.ToString() } };
                if (base.ExecuteProcedure("dbo.PririVik_AskAnswer_OK", parameterName) != -1)
                {
                    base.ClientScript.RegisterStartupScript(base.GetType(), "", " <script>alert('操作成功');window.location.href=window.location.href </script>");
                }
                else
                {
                    base.ClientScript.RegisterStartupScript(base.GetType(), "", " <script>alert('操作失败，请重新提交');window.location.href=window.location.href </script>");
                }
            }
            // Deletion needs an admin session (SysUserId); without one the command does nothing
            // and gives no message.
            if (e.CommandName == "DeleteR" && this.Session["SysUserId"] != null)//只有管理员可以删除答案
            {
                literal1 = (Literal) this.EzBaseDataGrid1.Items[itemIndex].FindControl("Literal12");
                parameterName = new string[][] { new string[] { "AnswerId", literal1.Text.ToString() } };
                if (base.ExecuteProcedure("dbo.PririVik_AskAnswer_Delete", parameterName) != -1)
                {
                    base.ClientScript.RegisterStartupScript(base.GetType(), "", " <script>alert('操作成功');window.location.href=window.location.href </script>");
                }
                else
                {
                    base.ClientScript.RegisterStartupScript(base.GetType(), "", " <script>alert('操作失败，请重新提交');window.location.href=window.location.href </script>");
                }
            }
        }

        /// <summary>
        /// Rebinds from the database on every page change so the grid shows the requested page.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            this.GridDataBind();
        }

        /// <summary>
        /// Only turns buttons on and never hides them. Button6 appears when the logged-in front
        /// user matches the row's Literal15 and Literal16 is "0". Button7 appears on every row for
        /// any admin session.
        /// </summary>
        private void FormatData()
        {
            for (int i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
            {
                Button findControl = (Button) this.EzBaseDataGrid1.Items[i].FindControl("Button6");
                Button button2 = (Button) this.EzBaseDataGrid1.Items[i].FindControl("Button7");
                Literal literal = (Literal) this.EzBaseDataGrid1.Items[i].FindControl("Literal15");
                Literal literal2 = (Literal) this.EzBaseDataGrid1.Items[i].FindControl("Literal16");
                if (((this.Session["FrontUserId"] != null) && (this.Session["FrontUserId"].ToString() == literal.Text.ToString())) && (literal2.Text.ToString() == "0"))
                {
                    findControl.Visible = true;
                }
                if (this.Session["SysUserId"] != null)
                {
                    button2.Visible = true;
                }
            }
        }

        /// <summary>
        /// Turns plain text into HTML line breaks and spaces; empty input comes back unchanged.
        /// </summary>
        public static string GetStringConvertHTML(string strTemp)
        {
            if (strTemp == "")
            {
                return strTemp;
            }
            strTemp = strTemp.Replace(" ", "&nbsp;");
            // "\r\n" must be replaced before "\n" and "\r", or "x\r\ny" would become "x<br><br>y"
            // instead of "x<br>y".
            strTemp = strTemp.Replace("\r\n", "<br>");
            strTemp = strTemp.Replace("\n", "<br>");
            return strTemp.Replace("\r", "<br>");
        }

        /// <summary>
        /// Fills the question header, the accepted answer and the answers grid for the AskId in the
        /// query string; a missing key or a non-numeric AskId leaves the page unfilled.
        /// </summary>
        private void GridDataBind()
        {
            if ((base.Request.QueryString.Count > 0) && this.ContactKey(base.Request.QueryString.AllKeys, "AskId"))
            {
                string str = base.Request.QueryString["AskId"].ToString();
                long askId;
                if (!long.TryParse(str, out askId))
                {
                    return;
                }
                str = askId.ToString();
                this.SeoQuery("11");
                System.Data.DataView view = new System.Data.DataView();
                // SubDate is the whole number of days from now until enddate, e.g. an enddate
                // three days ahead gives 3; a past enddate gives a negative number.
                System.Data.DataView view2 = DataSqlHelper.Instance.ExecuteDataView("select *,datediff(day,getdate(),enddate) as SubDate,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_AskInfor.UserId) as UserName from HR_AskInfor where AskId=" + str, "HR_AskInfor");
                if (view2.Count > 0)
                {
                    this.Literal1.Text = HttpUtility.HtmlEncode(view2[0]["AskTitle"].ToString());
                    // Kept in AskTitle with a trailing " - " for use in markup.
                    this.AskTitle = HttpUtility.HtmlEncode(view2[0]["AskTitle"].ToString()) + " - ";
                    if (view2[0]["IsResolved"].ToString() != "1")
                    {
                        this.Literal2.Text = "(离问题结束还有：" + view2[0]["SubDate"].ToString() + "天)";
                    }
                    this.Literal3.Text = HttpUtility.HtmlEncode(view2[0]["AskAdded"].ToString());
                    this.Literal4.Text = view2[0]["Add_Cents"].ToString();
                    this.Literal5.Text = HttpUtility.HtmlEncode(view2[0]["AskDetails"].ToString());
                    // When NoName is "1" the asker is shown as anonymous instead of by name.
                    if (view2[0]["NoName"].ToString() == "1")
                    {
                        this.Literal6.Text = "匿名";
                    }
                    else
                    {
                        this.Literal6.Text = view2[0]["UserName"].ToString();
                    }
                    this.Literal7.Text = view2[0]["BeginDate"].ToString();
                    this.Literal13.Text = view2[0]["CentsAddNum"].ToString();
                    if (this.Session["FrontUserId"] != null)
                    {
                        this.Label1.Text = this.Session["FrontUserId"].ToString();
                        // The asker sees Panel1 and cannot bookmark their own question.
                        if (this.Session["FrontUserId"].ToString() == view2[0]["UserId"].ToString())
                        {
                            this.Panel1.Visible = true;
                            this.Button1.Visible = false;
                        }
                    }
                    // Runs after the asker check so that a resolved question hides Panel1 even for
                    // its asker.
                    if (view2[0]["IsResolved"].ToString() == "1")
                    {
                        this.Panel2.Visible = false;
                        this.Panel1.Visible = false;
                        this.Literal18.Text = "已解决的问题";
                    }
                    // An AnswerId on the question marks an accepted answer. That answer is shown
                    // in Panel3 and left out of the grid list and its count.
                    if (view2[0]["AnswerId"].ToString() != "")
                    {
                        this.Panel3.Visible = true;
                        this.Literal22.Text = "其他答案";
                        view = DataSqlHelper.Instance.ExecuteDataView("select *, (select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_AnswerInfor.UserId) as UserName from HR_AnswerInfor where AnswerId=" + view2[0]["AnswerId"].ToString(), "HR_AnswerInfor");
                        if (view.Count > 0)
                        {
                            this.Literal19.Text = view[0]["UserName"].ToString();
                            this.Literal20.Text = view[0]["OkDate"].ToString();
                            this.Literal21.Text = view[0]["AddDate"].ToString();
                            // Content was stored already encoded with <br> and &nbsp; by
                            // Button5_Click, so it is assigned without further encoding.
                            this.MuliteLabel1.Text = view[0]["Content"].ToString();
                        }
                        // The count query must run before view2 is reassigned on the next line,
                        // since both read the accepted AnswerId from the question row still held
                        // in view2.
                        view = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AnswerInfor where State in(3,4) and HR_AnswerInfor.AnswerId<>" + view2[0]["AnswerId"].ToString() + " and AskId=" + str, "HR_AnswerInfor");
                        view2 = DataSqlHelper.Instance.ExecuteDataView("select *,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_AnswerInfor.UserId) as UserName,(select UserID From HR_AskInfor where HR_AskInfor.askid=HR_AnswerInfor.AskId) as AskUserId ,(select IsResolved From HR_AskInfor where HR_AskInfor.askid=HR_AnswerInfor.AskId) as IsResolved ,(select Add_Cents From HR_AskInfor where HR_AskInfor.askid=HR_AnswerInfor.AskId) as Add_Cents from HR_AnswerInfor where State in(3,4) and HR_AnswerInfor.AnswerId<>" + view2[0]["AnswerId"].ToString() + " and AskId=" + str, "HR_AnswerInfor");
                    }
                    else
                    {
                        view2 = DataSqlHelper.Instance.ExecuteDataView("select *,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_AnswerInfor.UserId) as UserName,(select UserID From HR_AskInfor where HR_AskInfor.askid=HR_AnswerInfor.AskId) as AskUserId ,(select IsResolved From HR_AskInfor where HR_AskInfor.askid=HR_AnswerInfor.AskId) as IsResolved ,(select Add_Cents From HR_AskInfor where HR_AskInfor.askid=HR_AnswerInfor.AskId) as Add_Cents from HR_AnswerInfor where State in(3,4) and AskId=" + str, "HR_AnswerInfor");
                        view = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AnswerInfor where State in(3,4) and  AskId=" + str, "HR_AnswerInfor");
                    }
                    // count(*) always yields one row; Literal8 keeps its markup text when there
                    // are no other answers.
                    if (view[0]["count1"].ToString() != "0")
                    {
                        this.Literal8.Text = view[0]["count1"].ToString();
                    }
                    // view2 now holds the answer list rather than the question row.
                    this.EzBaseDataGrid1.DataSource = view2;
                    this.EzBaseDataGrid1.DataBind();
                    this.FormatData();
                }
            }
        }

        /// <summary>
        /// Client-side onclick handlers run CheckRight() and OpenBanner1() first, and a false
        /// result stops the postback. Data is bound only on the first GET, because postbacks keep
        /// control state and the handlers reload the page themselves.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Button5.Attributes["onclick"] = "javascript:return CheckRight();";
            this.Button1.Attributes["onclick"] = "javascript:return OpenBanner1();";
            if (!base.IsPostBack)
            {
                this.GridDataBind();
            }
        }

        /// <summary>
        /// Empty until GridDataBind finds the question, so markup reading it gets "" for an unknown
        /// AskId.
        /// </summary>
        protected string AskTitle = "";
    }
}
