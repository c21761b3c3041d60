/*
 * Lets a question's asker add supplementary text. Page_Load sends requests without AskId to
 * Index.aspx; otherwise it shows the HTML-encoded title and the current added text. Button1_Click
 * stores the edited text through a stored procedure, but only after IsAsker confirms the user
 * asked that question.
 */
namespace PelviLin.zhidao
{
    using HRb2b_Base;
    using Quatalin.SystemManage.SqlHelper;
    using System;
    using System.Data;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Ask_supplement : PelviLin.PririVik_Base.FrontPage
    {
        protected Button Button1;
        protected HtmlForm form1;
        protected Literal Literal1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.MuliteTextBox MuliteTextBox1;

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The raw AskId string goes both to the ownership check and to the procedure
            // parameters.
            string str = base.Request.QueryString["AskId"].ToString();
            if (!base.IsAsker(str))//只有提问人可以补充问题
            {
                base.RegisterMessageBox("没有权限！");
                return;
            }
            string[][] paramArrs = new string[][] { new string[] { "AskId", str }, new string[] { "AskAdded", this.MuliteTextBox1.Text.ToString() } };
            // A result of -1 counts as failure and shows a retry message. On any other result the
            // page shows an alert and closes the window.
            if (base.ExecuteProcedure("dbo.HRb2b_AskAdded_Update", paramArrs) != -1)
            {
                base.ClientScript.RegisterStartupScript(base.GetType(), "", " <script>alert('追加成功');window.close();window.opener=null; </script>");
            }
            else
            {
                base.RegisterMessageBox("追加失败请重新提交");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Button1.Attributes["onclick"] = "javascript:return CheckRight();";
            if (!base.Page.IsPostBack)
            {
                if ((base.Request.QueryString.Count == 0) || !base.ContactKey(base.Request.QueryString.AllKeys, "AskId"))
                {
                    // Server.Transfer ends processing of this request, so the else branch only
                    // runs when AskId is present.
                    this.Context.Server.Transfer("Index.aspx");
                }
                else
                {
                    string str = base.Request.QueryString["AskId"].ToString();
                    int askId;
                    // If AskId is not a number, TryParse leaves askId at 0, the query looks for
                    // AskId=0, and the page normally shows empty fields.
                    int.TryParse(str, out askId);
                    DataView dataView = DataSqlHelper.Instance.ExecuteDataView("select AskTitle ,AskAdded from HR_AskInfor where AskId=" + askId.ToString(), "HR_AskInfor");
                    if (dataView.Count > 0)
                    {
                        this.Literal1.Text = base.Server.HtmlEncode(dataView[0]["AskTitle"].ToString());
                        this.MuliteTextBox1.Text = dataView[0]["AskAdded"].ToString();
                    }
                }
            }
        }
    }
}
