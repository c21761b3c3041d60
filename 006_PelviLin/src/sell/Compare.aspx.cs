/*
 * Shows selected sale items side by side and sends visitors who ask about one of them to an
 * enquiry page, depending on sign-in and membership. Page_Load reads a comma list of item ids from
 * the query string, keeps only the numeric ones and builds the WHERE clause. GridDataBind joins
 * each item to its company data and binds the list. FormatData then fills links, images, price and
 * member-level text row by row. Row commands either hide a row or run CheckRight, which picks the
 * redirect from SellMessge and session values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex;
using JalneMex.Service;
using Quatalin.SystemManage.SqlHelper;
using System.Collections.Generic;

namespace PelviLin.sell
{
    public class Compare : PelviLin.PririVik_Base.FrontPage
    {
        protected System.Web.UI.WebControls.DataList DataList1;
        protected PelviLin.Include.Footer Footer1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected PelviLin.Include.Header Header1;

        //通过某种权限，跳转到指定页面
        private void CheckRight(string WareId)
        {
            // The enquiry page address is built from the item id plus the HRhtml suffix.
            string myUrl = "/Enquiry/" + WareId.ToString() + HRhtml;
            string currentUrl = Request.Url.ToString();

            string oUrl = Request.Url.ToString();
            string[] Str;
            // Split always yields at least one element, so Str[0] is the address with any query
            // string removed; that is what is stored as the return page.
            Str = oUrl.Split('?');
            if (Str.Length > 0)
            {
                currentUrl = Str[0];
            }

            // Response.Redirect with one argument ends the current response, so a branch that
            // redirects stops the method and the later checks do not run.
            if (SellMessge == "0")
            {
                Session["returnpage"] = currentUrl;
                Response.Redirect(myUrl);
            }
            // In mode 1 a missing FrontUserId sends the visitor to sign in, with the target page
            // and the rule that applied kept in session for afterwards.
            if (SellMessge == "1")
            {
                if (Session["FrontUserId"] == null)
                {
                    Session["returnpage"] = currentUrl;
                    Session["openpage"] = myUrl;
                    Session["Right"] = "1";
                    Response.Redirect(signin);
                }
                else
                {
                    Session["returnpage"] = currentUrl;
                    Response.Redirect(myUrl);
                }
            }
            if (SellMessge == "2")
            {
                // Mode 2 also treats an empty FrontUserId as not signed in.
                if (Session["FrontUserId"] == null || Session["FrontUserId"].ToString() == "")
                {
                    Session["returnpage"] = currentUrl;
                    Session["openpage"] = myUrl;
                    Session["Right"] = "2";
                    Response.Redirect(signin);
                }
                else
                {
                    // Signed-in users whose FrontMemberType is not 2 are sent to the membership
                    // application page instead of the enquiry page.
                    if (Session["FrontMemberType"].ToString() != "2")
                    {
                        Session["returnpage"] = currentUrl;
                        Response.Redirect("/Member/Apply_Trust.aspx");
                    }
                    else
                    {
                        // Unlike the other branches, this redirect does not store a return page.
                        Response.Redirect(myUrl);
                    }
                }
            }
        }

        #region Event Function
        #endregion

        #region Event

        protected void DataList1_ItemCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
        {
            // ItemIndex is used to find the row in DataList1.Items, so both must count rows in the
            // same order.
            int rowid = e.Item.ItemIndex;
            if (e.CommandName == "DeleteR")
            {
                Panel Panel1 = (Panel)DataList1.Items[rowid].FindControl("Panel1");
                // Only hides that row's panel; the item itself is not removed from the data.
                Panel1.Visible = false;
            }
            if (e.CommandName == "Ask")
            {
                // Label3 holds the item id in every row; FormatData uses it for the detail links
                // too.
                Label mwareid = (Label)DataList1.Items[rowid].FindControl("Label3");
                CheckRight(mwareid.Text.ToString());

            }
        }
        #endregion

        //格式化数据
        private void FormatData()
        {
            int mrowid = 0;

            JudgeFunction judgefunction = new JudgeFunction();
            for (mrowid = 0; mrowid < DataList1.Items.Count; mrowid++)
            {
                Label mcompanyname = (Label)DataList1.Items[mrowid].FindControl("Label2");
                Label murl = (Label)DataList1.Items[mrowid].FindControl("Label1");
                Label mid = (Label)DataList1.Items[mrowid].FindControl("Label3");
                HyperLink link = (HyperLink)DataList1.Items[mrowid].FindControl("HyperLink1");
                // Both the title link and the image link built below point to the same detail page
                // for this item id.
                link.NavigateUrl = "SellDetail.aspx?WareId=" + mid.Text.Trim();

                HyperLink link2 = (HyperLink)DataList1.Items[mrowid].FindControl("HyperLink2");
                Label Commpadress = (Label)DataList1.Items[mrowid].FindControl("Label9");
                Label UserName = (Label)DataList1.Items[mrowid].FindControl("Label10");
                // The second link's text is shortened by GetSubString with a limit of 10 before
                // its address is set.
                link2.Text = SystemControls.SqlHelper.CommonService.Instance.GetSubString(link2.Text.ToString(), 10);

                // When TwoConfirm is 1 the link is an absolute http address made from the user
                // name and TwoBack; otherwise it is an app-relative path from the user name and
                // HRhtml.
                if (TwoConfirm == "1")
                {
                    link2.NavigateUrl = "http://" + UserName.Text.Trim() + TwoBack;
                }
                else
                {
                    link2.NavigateUrl = "~/" + UserName.Text.Trim() + HRhtml;
                }

                // Label2 is expected to hold the stored image file name; when it is empty a
                // placeholder image is shown, both at 80 by 80.
                if (mcompanyname.Text.Trim() != "")
                {
                    murl.Text = "<a href='SellDetail.aspx?WareId=" + mid.Text.Trim() + "' target='_blank'><image border=0 src='../UploadFiles/WareCut/" + mcompanyname.Text.Trim() + "' width=80 height=80 border=0></a>";
                }
                else
                {
                    murl.Text = "<a href='SellDetail.aspx?WareId=" + mid.Text.Trim() + "' target='_blank'><image src='../images/nopic3.gif' width=80 height=80 border=0></a>";
                }

                Label zCi = (Label)DataList1.Items[mrowid].FindControl("Label7");
                Label wareMemeberLevel = (Label)DataList1.Items[mrowid].FindControl("Label8");
                Label wareSellPrice = (Label)DataList1.Items[mrowid].FindControl("Label5");
                // An empty price is replaced by fixed text instead of being left blank.
                if (wareSellPrice.Text.ToString() == "")
                {
                    wareSellPrice.Text = "价格面议";
                }

                // Only a level value of exactly 2 gets the first label text; any other value,
                // including empty, gets the second.
                if (wareMemeberLevel.Text.ToString() == "2")
                {
                    zCi.Text = "诚信商";
                }
                else
                {
                    zCi.Text = "普通会员";
                }
            }
        }
        //查询信息
        private void GridDataBind(string condition)
        {
            // Each extra column comes from a subquery keyed on the item's UserId, and the city and
            // province names come from the joined company row. The caller's condition must supply
            // the join between HR_WareInfor and HR_CompanyInfor, since the FROM lists both tables.
            string sql = "select *,"
+ " (select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_WareInfor.UserId) as CompanyName,"
+ " (select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as UserName,"
+ " (select Template from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as Template,"
+ " (select TrustLevel from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as TrustLevel,"
+ " (select MemberType from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as MemberType, "
+ " (select qq from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_WareInfor.UserId) as qq,"
+ " (select name from HR_AreaInfor where  HR_AreaInfor.Id=HR_CompanyInfor.CityID) as CityName, "
+ " (select name from HR_AreaInfor where  HR_AreaInfor.Id=HR_CompanyInfor.ProvinceID) as ProvinceName "
+ " from HR_WareInfor,HR_CompanyInfor "
+ condition
+ " order by HR_WareInfor.IsTop desc , HR_WareInfor.Updatedate  desc";
            DataView view = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareInfor");
            DataList1.DataSource = view;
            DataList1.DataBind();
            if (view != null)
            {
                // Disposing the view after DataBind leaves the bound row controls in place, so
                // FormatData can still read their labels.
                view.Dispose();
            }
            FormatData();
        }
        #region Web Event
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no query string at all the list page is served instead; Server.Transfer ends
            // this page's processing, so nothing below runs.
            if (Request.QueryString.Count == 0)
            {
                Context.Server.Transfer("SellList.aspx");
            }

            if (!Page.IsPostBack)
            {
                if (ContactKey(Request.QueryString.AllKeys, "WareIdS"))
                {
                    string WareIdS = Request.QueryString["WareIdS"].ToString();
                    List<string> ids = new List<string>();
                    // Parts that do not parse as long are dropped and the rest are rewritten from
                    // the parsed numbers; for example "12, x,34" becomes "12,34".
                    foreach (string item in WareIdS.Split(','))
                    {
                        long id;
                        if (long.TryParse(item.Trim(), out id))
                        {
                            ids.Add(id.ToString());
                        }
                    }
                    WareIdS = string.Join(",", ids.ToArray());
                    // The condition joins company rows to their items and limits the result to the
                    // given ids; it is also stored in FindCondition.
                    FindCondition = " where HR_CompanyInfor.userId=HR_WareInfor.UserId and HR_WareInfor.WareId in (" + WareIdS + ") ";
                    GridDataBind(FindCondition);
                }
            }

        }
        #endregion
    }
}
