/*
 * Lists the HR_Template rows in an admin grid and lets the user filter, page, search by name and
 * delete rows in batches. Every handler rebuilds the grid through GridDataBind with the shared
 * FindCondition text, a WHERE clause that starts as "where TemplateId>0" and gains extra "and"
 * clauses. After each bind, FormatData rewrites the row labels and links for display.
 */
namespace PelviLin.admin.other_setting
{
    #region 用到的命名空间
	
    using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Quatalin.SystemManage.SqlHelper;
	using FredCK.FCKeditorV2;
    using JalneMex.Service;
    using SystemControls.SqlHelper;

    using Quatalin.SystemManage.Controls;
    using PelviLin;
    #endregion

    public class Template_Manage : PelviLin.PririVik_Base.AdminPage
    {

        #region 控件声明
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;

        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead head1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton3;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected Quatalin.SystemManage.Controls.MyButton MyButton2;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected System.Web.UI.WebControls.TextBox TextBox1;

        #endregion
        

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Any user whose rights check returns 0 for this URL is sent to the error page before
            // any data is loaded.
            if (CheckRights(this.Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
			{
				Response.Redirect("/Error/Error.aspx?ErrorId=1");
			}

            if(!this.Page.IsPostBack)
			{
                FindCondition = "where TemplateId>0";
				// A TemplateId query value narrows the list to one row, and int.Parse limits it to
				// an integer. Other query keys leave the base filter in place.
				if(Request.QueryString.Count==0)
				{         
                    FindCondition = "where TemplateId>0";
				}
				else
				{
                    if (ContactKey(Request.QueryString.AllKeys, "TemplateId"))
					{
                        FindCondition = FindCondition + " and TemplateId=" + int.Parse(Request.QueryString["TemplateId"].ToString());
					}

				}
				GridDataBind(FindCondition);
			}
            
     
        }

		#region 绑定数据
		public void GridDataBind(string condition)
		{

            DataView dv = new System.Data.DataView();

            string cmd = "";

            // The condition is inserted as it is between the table name and the ordering, so it
            // must be empty or begin with "where".
            cmd = "select * from HR_Template  " + condition+ " order  by  TemplateId";


            dv = DataSqlHelper.Instance.ExecuteDataView(cmd, "HR_Template");
			
			EzBaseDataGrid1.DataSource = dv;
			EzBaseDataGrid1.DataBind(); 
			
			// The view is disposed only after DataBind has copied its rows into the grid items.
			if (dv != null)
			{
				dv.Dispose();
			}
            FormatData();

		}
        #endregion


        #region 格式化显示

        /// <summary>
        /// Walks the bound grid items and changes their display text. It must run after DataBind,
        /// because the labels it reads only hold row values once binding has happened.
        /// </summary>
        private void FormatData()
        {
            int i = 0;
            JudgeFunction function = new JudgeFunction();
            for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
            {
                Label Label1 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label1");
              
                // Shortens the first label's text with a limit of 20 before it is displayed.
                Label1.Text = CommonService.Instance.GetSubString(Label1.Text, 20);

                Label Label2 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");

                Label Label3 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("label3");

                // When label3 holds a file name, Label2 becomes a 100x100 thumbnail that links to
                // the full image in the template image folder. With a blank name, Label2 keeps its
                // bound text.
                if (Label3.Text.Trim() != "")
                    Label2.Text = "<a href='/UploadFiles/template/Images/" + Label3.Text.Trim() + "' target='_blank'><image border=0 src='/UploadFiles/template/Images/" + Label3.Text.Trim() + "' width=100 height=100></a>";
                Label Label4 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("label4");
                // Codes 1 and 2 are replaced by display text, and other values are shown
                // unchanged. Once code 1 has been replaced, its new text can no longer match the
                // check for 2.
                if (Label4.Text == "1")
                {
                    Label4.Text = "普通及以上";
                }
                if (Label4.Text == "2")
                {
                    Label4.Text = "诚信通会员";
                }

                Label Label7 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("label7");
                HyperLink HyperLink2 = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
                // label7 holds the row's TemplateId, so this link opens the edit page for that
                // row.
                HyperLink2.NavigateUrl = "Add_Template.aspx?TemplateId=" + Label7.Text.ToString();



            }
        }

        #endregion



		#region 批量删除事件
		protected void MoreDeleteEvent(object sender, System.EventArgs e)
		{
			int i = 0;
			string cmd = "";
			// All checked rows are deleted inside one transaction. If any statement throws, every
			// deletion is rolled back, the exception is written to the response, and the grid is
			// not rebound.
			DataSqlHelper.Instance.BeginTransaction();
            try
            {

                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox MyCheckBox = (CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");

                    if (MyCheckBox.Checked == true)
                    {
                        // This local label reads the row's TemplateId from Label7.
                        Label Label6 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label7");
                     
                        cmd = "Delete from  HR_Template  where TemplateId=" + Label6.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(cmd);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                GridDataBind(FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();

                Response.Write(ex);
            }
		}

		#endregion


		

		#region 分页事件
		protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
		{
			GridDataBind(FindCondition);

		}
		#endregion

        protected void SaveButton3_Click(object sender, System.EventArgs e)
        {
            string KeyName = TextBox1.Text.Trim();
            if (KeyName != "")
            {
                // Cuts off any earlier name clause so that searches replace each other instead of
                // stacking. For example, "where TemplateId>0 and TemplateName like '%a%'" searched
                // with b becomes "where TemplateId>0 and TemplateName like '%b%'". Single quotes
                // in the input are doubled. Blank input leaves the grid as it is.
                int pos = FindCondition.IndexOf(" and TemplateName like '%");
                if (pos >= 0)
                {
                    FindCondition = FindCondition.Substring(0, pos);
                }
                FindCondition = FindCondition + " and TemplateName like '%" + KeyName.Replace("'", "''") + "%'";
                GridDataBind(FindCondition);
            }
        }

       
    }
}
