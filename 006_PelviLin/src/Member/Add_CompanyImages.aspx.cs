/*
 * Lets a signed-in member upload images, see a list of their own images and delete them, with
 * every query scoped to Session["FrontUserId"], which must therefore be set. Page_Load shows the
 * allowed image types and rebinds the list on every request. The upload handler checks the file,
 * saves it, inserts a row keyed by max id plus one, then rebinds. The delete handler removes one
 * row and rebinds. GridDataBind loads the member's rows and hands the bound DataList to
 * FormatData, which rewrites the item labels into image links.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelviLin.HRb2b_Base;

namespace PelviLin.Member
{
    /// <summary>
    /// Add_CompanyImages 的摘要说明。
    /// </summary>
    public class Add_CompanyImages:PelviLin.PririVik_Base.MemberPage
    {
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzUploadFile.BaseUploadFile BaseUploadFile1;
        protected System.Web.UI.WebControls.DataList DataList1;
        protected JalneMex.Web.UI.WebControls.EzButton.EzBaseButton EzBaseButton1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// Holds the allowed upload image types that Page_Load reads from GetUploadImageType.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TextBox1;

        /// <summary>
        /// Only the "DeleteR" command with a numeric Label5 deletes anything; any other command or
        /// text just rebinds. The UserId condition means an id owned by another member matches no
        /// row.
        /// </summary>
        protected void DataList1_ItemCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
        {
            Label LabelImageId = (Label) e.Item.FindControl("Label5");
            string strInsert="";
            int imageId;
            if (e.CommandName.ToString() == "DeleteR" && int.TryParse(LabelImageId.Text, out imageId))
            {
                strInsert="Delete from  HR_CompanyImages  where id="+imageId.ToString() +
                          " and UserId=" + Session["FrontUserId"].ToString();
                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(strInsert);
            }
            // Rebinding runs even when nothing was deleted.
            GridDataBind();
        }

        protected void EzBaseButton1_Click(object sender, System.EventArgs e)
        {
            // An empty file name means no file was chosen, so the click does nothing and shows no
            // message.
            if (BaseUploadFile1.PostedFile.FileName.Trim() != "")
            {
                // ImageIllegal returns "0" when the content type is accepted; any other string is
                // the message shown to the user.
                string strImageIllegal = ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());
                if (strImageIllegal != "0")
                {
                    RegisterMessageBox(strImageIllegal);
                    return;
                }

                // The checks run in order: content type, then extension, then size. The first
                // failure shows a message and returns before any file is saved.
                if (!IsImageExtension(BaseUploadFile1.PostedFile.FileName))
                {
                    RegisterMessageBox("只允许上传图片文件！");
                    return;
                }

                // ContentLength is in bytes and the test is strictly greater-than: with a limit of
                // 204800, a 204800-byte file passes and a 204801-byte file is refused.
                if (BaseUploadFile1.PostedFile.ContentLength >
                    SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize())
                {
                    RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" +
                                       SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize().ToString() +
                                       "字节大小的图片！");
                    return;
                }

                string strImagePath = string.Empty;
                // The stored ImageName is the value SaveFileUseVirtualName returns. FormatData
                // later appends it to /UploadFiles/CompanyImages/ to build the image URL.
                BaseUploadFile1.FilePath =
                    System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() +
                    "/UploadFiles\\CompanyImages\\";
                strImagePath = BaseUploadFile1.SaveFileUseVirtualName();

                // The new id is the table's current maximum plus one, e.g. a maximum of 41 gives
                // 42.
                int maxID = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.GetMaxNo("id", "HR_CompanyImages") + 1;
                string strImageRemark = ((TextBox) BaseTextBox1).Text.Trim();

                // Single quotes are doubled so the text stays inside its SQL string literal, e.g.
                // O'Neil is written as O''Neil.
                string strInsert = "insert into HR_CompanyImages(id,userid,ImageName,ImageRemark) values(" + maxID +
                                   ",'" + Session["FrontUserId"].ToString() + "','" + strImagePath.Replace("'", "''") + "','" +
                                   strImageRemark.Replace("'", "''") + "')";
                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(strInsert);

                GridDataBind();
            }
        }


        /// <summary>
        /// Must run after DataBind, because the items exist only then. For each item it turns
        /// Label2's file name into an image link in Label1 and shortens Label4.
        /// </summary>
        private void FormatData(DataList datalist)
        {
            int i = 0;


            JalneMex.Service.JudgeFunction judgefun = new JalneMex.Service.JudgeFunction();

            for (i = 0; i < datalist.Items.Count; i++)
            {
                Label plotImage1 = (Label) datalist.Items[i].FindControl("Label2");
                Label plotImage = (Label) datalist.Items[i].FindControl("Label1");

                Label Labelgoodname = (Label) datalist.Items[i].FindControl("Label3");
                Label Labelgoodintro = (Label) datalist.Items[i].FindControl("Label4");


                // A blank file name gets the nopic3.gif placeholder. Both branches link to
                // ProductDetail, using Label3's text as ProductId.
                if (plotImage1.Text.Trim() != "")
                {
                    plotImage.Text = "<a href='/product/ProductDetail.aspx?ProductId=" +
                                     Labelgoodname.Text.ToString() +
                                     "' target='_blank'><image border=0 src='/UploadFiles/CompanyImages/" +
                                     plotImage1.Text.Trim() + "' width=100 height=100></a>";
                }
                else
                {
                    plotImage.Text = "<a href='/product/ProductDetail.aspx?ProductId=" + Labelgoodname.Text.ToString() +
                                     "' target='_blank'><image src='/images/nopic3.gif' width=100 height=100 border=0></a>";
                }


                // The text is cut with GetSubString(…, 12) before it is passed through
                // ReplaceHtmlEncode.
                Labelgoodintro.Text = judgefun.ReplaceHtmlEncode(
                    SystemControls.SqlHelper.CommonService.Instance.GetSubString(Labelgoodintro.Text, 12));
            }
        }

        /// <summary>
        /// Rows are ordered newest first by AddDate.
        /// </summary>
        private void GridDataBind()
        {
            string strSelect = "select * from HR_CompanyImages where  UserId=" + Session["FrontUserId"].ToString() +
                               " order by AddDate desc";
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(strSelect, "HR_WareInfor");
            DataList1.DataSource = dv;
            DataList1.DataBind();
            // Disposing happens after DataBind has already built the items from the view.
            if (dv != null)
            {
                dv.Dispose();
            }
            FormatData(DataList1);
        }

        /// <summary>
        /// Runs on postbacks too, so the list is bound before the event handlers run; they bind it
        /// again after their changes.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            TextBox1.Text = SystemControls.SystemService.Instance.GetUploadImageType();
            //在此处放置用户代码以初始化页面
            GridDataBind();
        }
    }
}
