/*
 * Shows an error message chosen by the integer ErrorId in the query string. Values 1 to 3 are
 * handled in a switch; 3 reads the site close reason from HR_BaseInfor. Values 4 to 7 are set by
 * the if statements that follow. With no ErrorId key the label is left unchanged. ContactKey is a
 * local linear search of the query keys.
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

namespace PelviLin.error
{
    public class Error : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected JalneMex.Web.UI.WebControls.EzLabel.MuliteLabel MuliteLabel1;

        /// <summary>
        /// The comparison is exact and case-sensitive: "errorid" does not match "ErrorId". An empty
        /// key array returns false.
        /// </summary>
        public  bool ContactKey(string[] parms, string key)
        {
            int i = 0;
            for (i = 0; i < parms.Length; i++)
            {
                if (parms[i] == key)
                {
                    return true;
                }
            }
            return false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            if(!ContactKey(Request.QueryString.AllKeys, "ErrorId"))
            {
                return;
            }
            // A non-numeric ErrorId makes int.Parse throw FormatException before any message is
            // set.
            int strErrorID = int.Parse(Request.QueryString["ErrorId"].ToString());
            switch (strErrorID)
            {
                case 1:
                    MuliteLabel1.Text = "对不起，您没有操作权限";
                    break;
                case 2:
                    MuliteLabel1.Text = "对不起，您不是华锐电子商务平台的合法用户";
                    break;
                case 3:
                    DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_BaseInfor", "HR_BaseInfor");
                    // Reads the first HR_BaseInfor row. A database null turns into "" through
                    // ToString, so both null and empty reasons fall back to the default text.
                    if (dv[0]["CloseReason"].ToString() != "")
                    {
                        MuliteLabel1.Text = dv[0]["CloseReason"].ToString();
                    }
                    else
                    {
                        MuliteLabel1.Text = "对不起，网站暂时关闭";
                    }
                    break;
                default:
                    break;
            }
            // Values outside 1 to 7, such as 0 or 8, match no branch and leave the label
            // unchanged.
            if (strErrorID == 4)
            {
                MuliteLabel1.Text = "对不起，网站暂时关闭会员注册";
            }
            if (strErrorID == 5)
            {
                MuliteLabel1.Text = "对不起，网站地址错误";
            }
            if (strErrorID == 6)
            {
                MuliteLabel1.Text = "对不起，您没有浏览权限，请加入会员或登录后再访问";
            }
            if (strErrorID == 7)
            {

                MuliteLabel1.Text = "对不起，您没有浏览权限，请加入诚信商会员或登录后再访问";

            }
        }
    }
}
