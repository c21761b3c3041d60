/*
 * Lets a logged-in member create or edit one notice, stored in HR_NewsInfor as the row with
 * NewsType 4 and the UserId taken from Session["FrontUserId"]. Page_Load attaches the client-side
 * SaveCheck call, sets up the panel's check script and NewsId key, and fills the panel on the
 * first load. SaveButton1_Click rejects input that PromiteSql flags; otherwise it updates the
 * member's row if one exists or inserts a new one, then reloads the panel through SelectData.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using JalneMex.Web.Service;
using JalneMex.Web.UI.WebControls.EzPanel;
using JalneMex.Web.UI.WebControls.EzCheckBox;
using JalneMex.Service;
using Quatalin.SystemManage.SqlHelper;
using PelviLin.PririVik_Base;

namespace PelviLin.Member
{    /// <summary>
    /// Add_Broadcast 的摘要说明
    /// </summary>
    public class Add_Broadcast : MemberPage
    {
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel5;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Returning SaveCheck's result lets the browser cancel the postback when the client
            // check returns false.
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";

            RegisterCheckScript(SystemPanel1, "News2", "../js/CheckFunction.js");
            // This runs on every request, postbacks included, so the panel already has NewsId as
            // its key when the click handler runs after Page_Load.
            SystemPanel1.CreatePrimaryKeys("NewsId");
            if (!this.Page.IsPostBack)
            {
                SelectData();
            }
        }

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // When PromiteSql returns true, the handler shows a message and returns without
            // writing anything.
            if (SystemControls.SqlHelper.CommonService.Instance.PromiteSql(SystemPanel1))
            {
                this.RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
                return;
            }
            // A missing Session["FrontUserId"] makes ToString throw here; any matching row count
            // above zero takes the update path.
            DataView DV = DataSqlHelper.Instance.ExecuteDataView("select * from HR_NewsInfor where NewsType=4 and  UserId=" + this.Session["FrontUserId"].ToString(), "HR_NewsInfor");
            if (DV.Count > 0)
            {
                // Unlike the insert branch, this path does not set NewsId, NewsType, NewsTitle or
                // State; those keep whatever values the panel rows hold.
                DataRow NewDrs = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
                DataRow OldDrs = WebDataService.CreateOldDr(SystemPanel1);
                SystemPanel1.UpdateDataNoCheck(NewDrs, OldDrs);
                this.RegisterMessageBox("修改成功");
                SelectData();
            }
            else
            {
                DataRow NewDrs = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
                // The new key is GetMaxNo's result plus one, so a result of 41 gives NewsId 42.
                int maxId = DataSqlHelper.Instance.GetMaxNo("NewsId", SystemPanel1.TableName) + 1;
                NewDrs["UserId"] = this.Session["FrontUserId"].ToString();
                NewDrs["NewsId"] = maxId;
                NewDrs["NewsType"] = 4;
                NewDrs["NewsTitle"] = "会员网站公告";
                // NewsTitle is fixed text and State comes from the base page, so the member
                // supplies only the panel's other fields.
                NewDrs["State"] = this.State;
                SystemPanel1.SaveDataUseMaxNo(NewDrs, "NewsId");
                this.RegisterMessageBox("添加成功");
                // After either branch, SelectData reloads the panel from the database so it shows
                // the stored row.
                SelectData();

            }
            if (DV != null)
            {
                DV.Dispose();
            }
        }
        /// <summary>
        /// Loads the member's notice row into the panel and calls Retrieve; when no row exists the
        /// panel is left as it is.
        /// </summary>
        private void SelectData()
        {
            DataView DV = DataSqlHelper.Instance.ExecuteDataView("select * from HR_NewsInfor where  NewsType=4 and  UserId=" + this.Session["FrontUserId"].ToString(), "HR_NewsInfor");
            if (DV.Count > 0)
            {
                SystemPanel1.Dt = DV.Table;
                SystemPanel1.Retrieve();
            }
            if (DV != null)
            {
                DV.Dispose();
            }
        }
    }
}
