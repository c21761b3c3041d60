/*
 * Lets the session user pick a page template from HR_Template and stores the choice on their
 * HR_CompanyUser row. GridDataBind picks the templates the member type may see and binds them to
 * the DataList. FormatData then checks the radio button whose css matches the user's stored
 * SelectCss and renders preview images. Saving writes the checked item's id and css inside one
 * transaction.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using SqlHelper = Quatalin.SystemManage.SqlHelper;
using JalneMex.Service;

namespace PelviLin.Member
{
    public partial class Choose_Template : PelviLin.PririVik_Base.MemberPage
    {
        #region 格式化函数 FormatData(DataView dv)
        private void FormatData(DataList datalist)
        {
            // With no user id in session, nothing is preselected and no previews are built.
            if (Session["FrontUserId"] != null && Session["FrontUserId"].ToString() != "")
            {
                DataView dv2 = SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyUser where UserId=" + Session["FrontUserId"].ToString(), "HR_CompanyUser");
               
                // dv2[0] assumes a HR_CompanyUser row exists for this user.
                string strTemCss = dv2[0]["SelectCss"].ToString();
                int i = 0;
                JudgeFunction jf = new JudgeFunction();


                for (i = 0; i < datalist.Items.Count;i++ )
                {
                    Label lpicture = (Label)datalist.Items[i].FindControl("Label4");
                    Label lpictureUrl = (Label)datalist.Items[i].FindControl("Label5");
                           
                    Label Css = (Label)datalist.Items[i].FindControl("Label3");
                    RadioButton rb = (RadioButton)datalist.Items[i].FindControl("RadioButton1");
                    // Matching is by css text, not template id, so every template sharing the
                    // stored css is checked.
                    if (Css.Text.ToString() == strTemCss)
                    {
                        rb.Checked = true;
                    }
                    // A preview link is built only when a picture name is present; otherwise
                    // Label5 keeps its bound text.
                    if (lpicture.Text.Trim() != "")
                    {
                        lpictureUrl.Text = "<a href='/UploadFiles/template/Images/" + lpicture.Text.Trim() + "' target='_blank'><image border=0 src='/UploadFiles/template/Images/" + lpicture.Text.Trim() + "' width=100 height=100></a>";
                    }

                }

                if (dv2 != null)
                {
                    dv2.Dispose();
                }

               
               
             
            }

        }
        #endregion

        #region 绑定数据 GridDataBind()
        private void GridDataBind()
        {
            string sql = "";
            // Member type "2" sees every template; any other type sees only rows with UserRight=1.
            if (Session["FrontMemberType"].ToString() == "2")
            {
                sql = "Select * from HR_Template order by TemplateId";
            }
            else
            {
                sql = "Select * from HR_Template where UserRight=1 order by TemplateId";
            }

            DataView dt = SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql, "HR_Template");

            DataList1.DataSource = dt;
            DataList1.DataBind();
            // The view can be disposed before FormatData because FormatData reads the bound
            // controls, not the view.
            if (dt != null)
            {
                dt.Dispose();
            }
            FormatData(DataList1);
        }
        #endregion


        #region 页面载入 PageLoad(Object sender,EventArgs e)
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                GridDataBind();
            }
        }
        #endregion

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            int i = 0;
            string strSql = "";
            SqlHelper.DataSqlHelper.Instance.BeginTransaction();
            try
            {

                for (i = 0; i < DataList1.Items.Count; i++)
                {
                    RadioButton cb = (RadioButton)DataList1.Items[i].FindControl("RadioButton1");
                    // If several radios are checked, each runs its own update, and the last
                    // checked item in list order is what remains stored.
                    if (cb.Checked)
                    {
                        Label lblId = (Label)DataList1.Items[i].FindControl("Label2");
                        Label lblcss = (Label)DataList1.Items[i].FindControl("Label3");
                        strSql = "Update   HR_CompanyUser set Template='" + lblId.Text.ToString() + "',SelectCss='"+lblcss.Text.ToString()+"'  where UserId="+Session["FrontUserId"].ToString();
                        
                        SqlHelper.DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strSql);
                    }
                }
                SqlHelper.DataSqlHelper.Instance.CommitTransaction();

            }
            catch (Exception ex)
            {
                // On failure the updates are rolled back, the exception text is written into the
                // response, and the success message is skipped.
                SqlHelper.DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ex);
                return;
            }
            RegisterMessageBox("修改成功！");
        }
    }
}
