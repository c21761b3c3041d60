/*
 * Lets a member add or edit a news item, with a title, class, keywords, an FCKeditor body and an
 * optional image, stored in HR_NewsInfor. Page_Load fills the class list from HR_NewsClass rows
 * under ParentID 2. On first load it either loads the member's own item named by the NewsId query
 * key or, for a new item, disables saving when RightCheck returns 0. SaveButton1_Click works out a
 * State and a one-year end date, validates and saves any image, then calls dbo.HRb2b_News_Update
 * or dbo.HRb2b_News_Add with name/value pairs. A successful add also credits the configured
 * AddNews points to the member's AccountCent.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Quatalin.SystemManage.SqlHelper;
using Ajax;
using PelviLin.HRb2b_Base.SystemAjax;
using SystemControls;
using SystemControls.SqlHelper;
using PelviLin.HRb2b_Base;
using PelviLin.Member;

namespace PelviLin.Member
{
    public class Add_News : PelviLin.PririVik_Base.MemberPage
    {
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel5;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel6;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
        protected JalneMex.Web.UI.WebControls.EzUploadFile.BaseUploadFile BaseUploadFile1;
        protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Image Image1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox NewsTitle;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected System.Web.UI.WebControls.TextBox TextBox1;

        /// <summary>
        /// Lists only classes whose ParentID is 2, in ClassSort order, with Name as the text and Id
        /// as the value; the view is disposed once bound.
        /// </summary>
        private void BindClassList(JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList dropDown)
        {
           DataView dvwMemberType = DataSqlHelper.Instance.ExecuteDataView("select * from HR_NewsClass where ParentID=2 order by ClassSort ", "HR_NewsClass");

           dropDown.BindList(dvwMemberType, "Name", "Id");
            if (dvwMemberType != null)
            {
                dvwMemberType.Dispose();
            } 
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Ajax.Utility.RegisterTypeForAjax(typeof(PelviLin.PririVik_Base.SystemAjax.ShowInforManage));
            // Both ShowInforManage and UserRegister are made callable from this page's client
            // script.
            Ajax.Utility.RegisterTypeForAjax(typeof(PelviLin.PririVik_Base.SystemAjax.UserRegister));
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            RegisterCheckScript(SystemPanel1, "NewsInfor", "../js/CheckFunction.js");
            //允许上传的图片格式
            TextBox1.Text = SystemService.Instance.GetUploadImageType();
            if (Page.IsPostBack == false)
            {
                SystemPanel1.CreatePrimaryKeys("NewsId");
                // The list is bound only on first load, before the panel is filled from the loaded
                // row.
                BindClassList(BaseDropDownList1);
                // Starts as an empty view so it is set on both paths, and the Dispose after the
                // branch covers either one.
                DataView dvwNews = new DataView();
                //判断是加载编辑表格还是添加表单
                if (ContactKey(Request.QueryString.AllKeys, "NewsId"))
                {
                    // int.Parse throws a FormatException on a non-numeric NewsId before any query
                    // runs.
                    int intId = int.Parse(Request.QueryString["NewsId"].ToString());
                    dvwNews = DataSqlHelper.Instance.ExecuteDataView("select * from HR_NewsInfor where NewsId=" + intId.ToString() + " and UserId=" + Session["FrontUserId"].ToString());
                    if (dvwNews.Count > 0)
                    {
                        SystemPanel1.Dt = dvwNews.Table;
                        SystemPanel1.Retrieve();
                        // The Content column is assigned to the editor directly.
                        FCKeditor1.Value = dvwNews[0]["Content"].ToString();
                        if (dvwNews[0]["NewsImageName"].ToString() != "")
                        {
                            // Images are shown from ../UploadFiles/News/, the folder the save
                            // handler writes to under PhysicalAttachPath.
                            Image1.ImageUrl = "../UploadFiles/News/" + dvwNews[0]["NewsImageName"].ToString();
                        }
                        else
                        {
                            Image1.ImageUrl = "/Images/nopic3.gif";
                        }

                    }
                }
                else
                {
                    
                    // Only a new item is gated: a result of 0 from RightCheck for "CompanyNews" on
                    // HR_NewsInfor disables saving.
                    if (RightCheck("CompanyNews", "HR_NewsInfor") == 0)
                    {
                        SaveButton1.Enabled = false;
                    }
                }
                if (dvwNews != null)
                {
                    dvwNews.Dispose();
                }
            }
       }
       

        protected void SaveButton1_Click(object sender, EventArgs e)
        {

            // Holds the name/value pairs passed to whichever stored procedure runs.
            string[][] deleteFileProcPara;
            string strFileName = string.Empty;
            string strValidityDate = "";
            // Only the add path sends this State; the update path always sends "1".
            string State = "1";

            #region 有效期暂时不用显示的代码
            //默认有效期为一年
            System.DateTime dtime = System.DateTime.Today;
            // DateTime.Today has a zero time part, so the end date is midnight 365 days ahead;
            // ToString formats it with the current culture.
            dtime = dtime.AddDays(365);
            strValidityDate = dtime.ToString();

            // NewsConfirm "1" gives State "3"; any other value, or an empty table, gives "1".
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select NewsConfirm from HR_OperateInfor", "HR_OperateInfor");
            if (dv.Count > 0)
            {
                if (dv[0][0].ToString() == "1")
                {
                    State = "3";
                }
                else
                {
                    State = "1";
                }
            }
            else
            { 
                 State = "1";
            }
            #endregion

            if (BaseUploadFile1.PostedFile.FileName.Trim() != "")
            {
                // The browser-sent content type must return "0" here, and then the file name must
                // pass IsImageExtension; failing either stops the save.
                string strErrCode = ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());

                if (strErrCode != "0")
                {
                    RegisterMessageBox(strErrCode);
                    return;
                }
                if (!IsImageExtension(BaseUploadFile1.PostedFile.FileName))
                {
                    RegisterMessageBox("您上传的文件格式不正确！");
                    return;
                }

                //检查上传文件大小是否合法
                if (BaseUploadFile1.PostedFile.ContentLength > CommonService.Instance.GetUploadImageSize())
                {
                    // The size test is strictly greater than, so a file exactly at the limit is
                    // accepted.
                    RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + CommonService.Instance.GetUploadImageSize().ToString() + "字节大小的图片！");
                    return;
                }

                BaseUploadFile1.FilePath = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\News\\";
                // The saved name returned here, not the user's file name, is what gets stored for
                // the item.
                strFileName = BaseUploadFile1.SaveFileUseVirtualName();
            }
            //编辑是Uodate添加是Insert
            if (ContactKey(Request.QueryString.AllKeys, "NewsId"))
            {
                // Parsing and re-formatting normalizes the id, so "007" becomes "7", and a
                // non-numeric value throws a FormatException.
                string strNewsId = int.Parse(Request.QueryString["NewsId"].ToString()).ToString();
                DataView dvwOwner = DataSqlHelper.Instance.ExecuteDataView("select NewsId from HR_NewsInfor where NewsId=" + strNewsId + " and UserId=" + Session["FrontUserId"].ToString());
                // A null or empty result means the item is missing or belongs to another member;
                // the save stops with the failure message.
                if (dvwOwner == null || dvwOwner.Count == 0)
                {
                    RegisterMessageBox("修改失败请重新提交");
                    return;
                }
                dvwOwner.Dispose();
                // With no new upload, the name shown in BaseLabel6 is sent, so an edit keeps its
                // current picture.
                if (strFileName == "")
                {
                    strFileName = BaseLabel6.Text.Trim().ToString();
                }
                // The update sends no UserId, NewsType or EndDate, and it resets State to "1"
                // along with fixed values for HotNews, CanSay, IsHead and IsSlide.
                deleteFileProcPara = new string[][] 
                 {
                    new string[] {"NewsId", strNewsId},
                    new string[] {"@NewsTitle", NewsTitle.Text.Trim()},
                    new string[] {"@NewsImageName",strFileName},
                    new string[] {"@Content",FCKeditor1.Value},
                    new string[] {"@NewsClassId", BaseDropDownList1.SelectedValue.ToString()},
                    new string[] {"@NewsResource",""},
                    new string[] {"@NewsAuthor",""},                    
                    new string[] {"@HotNews","0"},
                    new string[] {"@CanSay","0"},
                    new string[] {"@NewsRight","1"},
                    new string[] {"@SendDate",""},                   
                    new string[] {"@State","1"},
                    new string[] { "@NewsKind", "1" },
                    new string[] { "@NewsClassName", "" },  
                    new string[] { "@IsHead", "0" },
                    new string[] { "@IsSlide", "0" },                      
                    
                    new string[] { "@NewsKey", BaseTextBox7.Text.Trim() }
                };
                // A return of -1 counts as failure; any other value counts as success.
                if (ExecuteProcedure("dbo.HRb2b_News_Update", deleteFileProcPara) != -1)
                {
                ClientScript.RegisterStartupScript(
                                       GetType(),
                                       "",
                                       " <script>alert('修改成功');window.close();window.opener=null; </script>");
                }
                else
                {
                    RegisterMessageBox("修改失败请重新提交");
                }
            }
            else
            {
               // The new id is the current maximum NewsId plus one; a maximum of 118 gives 119.
               int result = DataSqlHelper.Instance.GetMaxNo("NewsId", SystemPanel1.TableName) + 1;
                // Unlike the update, the add sends UserId from the session, NewsType "2", the
                // computed State and the one-year EndDate.
                deleteFileProcPara = new string[][] 
                {
                    new string[] {"NewsId",result.ToString()},
                    new string[] {"UserId", Session["FrontUserId"].ToString()},
                    new string[] {"@NewsTitle", NewsTitle.Text.Trim()},
                    new string[] {"@NewsImageName",strFileName},
                    new string[] {"@Content",FCKeditor1.Value.ToString()},
                    new string[] {"@NewsClassId", BaseDropDownList1.SelectedValue.ToString()},
                    new string[] {"@NewsResource",""},
                    new string[] {"@NewsAuthor",""},                    
                    new string[] {"@HotNews","0"},
                    new string[] {"@CanSay","0"},
                    new string[] {"@NewsRight","1"},
                    new string[] {"@SendDate",""},                   
                    new string[] {"@NewsType","2"},
                    new string[] {"@State",State},
                    new string[] {"@EndDate",strValidityDate},
                    new string[] { "@NewsKind", "1" },
                    new string[] { "@NewsClassName", "" },  
                    new string[] { "@IsHead", "0" },
                    new string[] { "@IsSlide", "0" },                      
                    
                    new string[] { "@NewsKey", BaseTextBox7.Text.Trim() }
                };
                if (ExecuteProcedure("dbo.HRb2b_News_Add", deleteFileProcPara) != -1)
                {
                    // Runs only after a successful add; a null AccountCent or AddNews counts as 0,
                    // so an AccountCent of 50 with an AddNews of 5 becomes 55.
                    DataSqlHelper.Instance.ExecuteNonQuery("Update HR_CompanyUser set AccountCent=isnull(AccountCent,0) +(select isnull(AddNews,0) from HR_AddCents) where UserId=" + Session["FrontUserId"].ToString());
                   //保存成功转向  
                    if (State == "1")
                    {
                        // State "1" redirects with the awaiting-review message and "3" with plain
                        // success; both go to SaveCompanyNews.
                        NavigateManage.Instance.RedirectionS("已经提交成功，正在等待审核！", "SaveCompanyNews", Response);
                    }
                    else 
                    {
                        NavigateManage.Instance.RedirectionS("已经提交成功！", "SaveCompanyNews", Response);
                    }
                }
                else
                {
                    RegisterMessageBox("添加失败请重新提交");
                }
            }
            // Reached only when no validation step returned earlier.
            if (dv != null)
            {
                dv.Dispose();
            }
        }
    }
}
