/*
 * Loads and saves one row of search-engine text (title addition, meta keywords, meta description)
 * in HR_MemberSeo for the front-end user whose id is held in Session["FrontUserId"]. Page_Load
 * fills the three multi-line boxes once. The save handler queries the same row again and then
 * either updates it or inserts a new row through stored procedures.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalneMex.Web.UI.WebControls;
using System.Data;
using Quatalin.SystemManage.SqlHelper;
using PelviLin.PririVik_Base;


namespace PelviLin.Member
{
    public partial class Add_MemberSeo : MemberPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // This runs only on the first request, so text the user types is not overwritten
                // on postback. Only the first matching row is used.
                DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_MemberSeo where  UserId="+ Session["FrontUserId"].ToString() ,"HR_MemberSeo");
                if (dv.Count > 0)
                {
                    MuliteTextBox1.Text = dv[0]["TitleAddWord"].ToString();
                    MuliteTextBox2.Text = dv[0]["MetaKeywords"].ToString();
                    MuliteTextBox3.Text = dv[0]["MetaDescription"].ToString();
                    TextBox1.Text = dv[0]["Id"].ToString();
                }
            }
        }

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // The row is looked up again at save time, so the choice between update and insert
            // follows the current database state, not what was shown at load.
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_MemberSeo where  UserId=" + Session["FrontUserId"].ToString(), "HR_MemberSeo");
            if (dv.Count > 0)
            {
                // The update sends only the existing Id and the three text fields. UserId and
                // SeoClassId are left as they are.
                string[][] pars = new string[][]{
                     new string[]{"Id",dv[0]["Id"].ToString()},
                    new string[]{"TitleAddWord",MuliteTextBox1.Text},
                    new string[]{"MetaKeywords",MuliteTextBox2.Text},
                    new string[]{"MetaDescription",MuliteTextBox3.Text}
                };
                // Only a return value of -1 counts as failure. Any other result shows the success
                // message.
                if (ExecuteProcedure("dbo.PririVik_MemberSeo_Update", pars) != -1)
                {
                    RegisterMessageBox("修改成功");
                }
                else
                {
                    RegisterMessageBox("修改失败");
                }
            }
            else
            {
                // The new id is the current maximum Id plus one. For example, a maximum of 41
                // gives 42.
                int Id = DataSqlHelper.Instance.GetMaxNo("Id", "HR_MemberSeo");
                Id++;
                string[][] pars = new string[][]{
                     new string[]{"Id",Id.ToString()},
                     new string[]{"UserId",Session["FrontUserId"].ToString()},
                    new string[]{"TitleAddWord",MuliteTextBox1.Text},
                    new string[]{"MetaKeywords",MuliteTextBox2.Text},
                    new string[]{"MetaDescription",MuliteTextBox3.Text},
                     new string[]{"SeoClassId","1"}
                };
                // On insert, SeoClassId is always sent as "1" along with the session user id.
                if (ExecuteProcedure("dbo.PririVik_MemberSeo_Add", pars) != -1)
                {
                    RegisterMessageBox("提交成功");
                }
                else
                {
                    RegisterMessageBox("提交失败");
                }

            }
         
        }


    }
}
