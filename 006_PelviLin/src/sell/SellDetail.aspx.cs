/*
 * Renders one supply or demand listing, found by the WareId query value, on every request. The
 * query joins HR_WareInfor to HR_CompanyInfor and keeps only rows with State 3 or 4 whose EndDate
 * has not passed; with no row, the content is hidden and Label9 is shown. Otherwise Page_Load
 * decides whether the listing is a buy, and fills the title, class path, image and a field table
 * that Rows builds from the list Fields picks by WareStyle. Company contacts appear only when the
 * BuyTel or SellMessge setting and the visitor's login and member type allow it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using PelviLin.PririVik_Base;

namespace PelviLin.sell
{
    /// <summary>
    /// 供求信息详细页：/SellDetail/{id}、/BuyDetail/{id}
    /// </summary>
    public class SellDetail : FrontPage
    {
        protected Include.WareHead WareHead1;
        protected Include.Footer Footer1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Panel Panel1;
        protected Panel Panel2;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected Label Label5;
        protected Label Label6;
        protected Label Label7;
        protected Label Label9;
        protected Literal Literal1;
        protected Literal Literal2;
        protected Literal Literal3;
        protected System.Web.UI.WebControls.Image Image1;
        protected HyperLink HyperLink1;
        protected HyperLink HyperLink2;
        protected HyperLink HyperLink3;
        /// <summary>
        /// Stays empty when no listing is found, because Page_Load returns before setting it.
        /// </summary>
        protected string WareTitle = "";

        //各类信息发布页所存的字段：名称:列名
        private string Fields(string wareStyle)
        {
            // Each entry is label:column, separated by |. 合作 has no fields, and any style not
            // listed, such as 求购, falls to the default product list. Every column named must exist
            // in the row that Rows reads, or indexing throws.
            switch (wareStyle)
            {
                case "加工":
                    return "品牌:Brand|型号:Model|计量单位:Units|加工价格:Price|最小起订量:SmallOrderNum|加工能力:GoodsTotal|加工数量:BuyNum|包装说明:BuyPacking|价格说明:BuyPriceRemark|规格要求:BuySpecification";
                case "服务":
                    return "计量单位:Units|服务价格:Price|最小起订量:SmallOrderNum|服务能力:GoodsTotal|服务数量:BuyNum|包装说明:BuyPacking|价格说明:BuyPriceRemark|规格要求:BuySpecification";
                case "代理":
                    return "品牌:Brand|基本推广费用:ProxyBaseMoney|必须推广费用:ProxyMustMoney|加盟推广费用:ProxyJoinMoney|代理区域:BuyNum|代理条件:BuyPacking|资金实力:BuyPriceRemark|其他要求:BuySpecification";
                case "合作":
                    return "";
            }
            return "品牌:Brand|型号:Model|计量单位:Units|产品价格:Price|最小起订量:SmallOrderNum|供货总量:GoodsTotal|发货期限:SendPeriod|采购数量:BuyNum|包装说明:BuyPacking|价格说明:BuyPriceRemark|规格要求:BuySpecification";
        }

        //有值的字段逐行显示
        private string Rows(DataRowView row, string fields)
        {
            string html = "";
            // RemoveEmptyEntries makes the empty list for 合作 produce no rows at all.
            foreach (string field in fields.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = field.Split(':');
                // Blank values are skipped and values are HTML-encoded. For example, Units "kg"
                // with an empty Price gives one row: <tr><td>计量单位：</td><td>kg</td></tr>.
                if (row[pair[1]].ToString().Trim() != "")
                {
                    html += "<tr><td>" + pair[0] + "：</td><td>" + HttpUtility.HtmlEncode(row[pair[1]].ToString()) + "</td></tr>";
                }
            }
            return html;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            int wareId;
            // Starts empty, so Count is 0 when the id is missing or not numeric.
            DataView dv = new DataView();
            if (ContactKey(Request.QueryString.AllKeys, "WareId") && int.TryParse(Request.QueryString["WareId"], out wareId))
            {
                // The inner join drops listings whose owner has no HR_CompanyInfor row. A class
                // subquery with no match, such as SmallId 0 from Add_Service, yields null.
                dv = Query("select HR_WareInfor.*,"
                    + " (Select Name from HR_WareClass where HR_WareClass.WareClassId=HR_WareInfor.BigId) as BigName,"
                    + " (Select Name from HR_WareClass where HR_WareClass.WareClassId=HR_WareInfor.MediumId) as MediumName,"
                    + " (Select Name from HR_WareClass where HR_WareClass.WareClassId=HR_WareInfor.SmallId) as SmallName,"
                    + " (select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as UserName,"
                    + " HR_CompanyInfor.CompanyName,HR_CompanyInfor.RealName,HR_CompanyInfor.Tel,HR_CompanyInfor.Phone,HR_CompanyInfor.Fax,HR_CompanyInfor.Email,HR_CompanyInfor.Address"
                    + " from HR_WareInfor,HR_CompanyInfor where HR_CompanyInfor.UserId=HR_WareInfor.UserId and HR_WareInfor.State in(3,4) and HR_WareInfor.EndDate>=getdate() and HR_WareInfor.WareId=@p0", wareId).DefaultView;
            }
            if (dv.Count == 0)
            {
                Panel1.Visible = false;
                WareHead1.Visible = false;
                Label9.Visible = true;
                return;
            }
            DataRowView row = dv[0];
            WareTitle = row["WareTitle"].ToString();
            string type = row["WareType"].ToString();
            // A listing counts as a buy when its style is 求购, its type contains 寻求, or its type is
            // exactly 愿做代理加盟. This choice drives the breadcrumb link, the contact rule and the
            // quote or enquiry link.
            bool buy = row["WareStyle"].ToString() == "求购" || type.Contains("寻求") || type == "愿做代理加盟";

            HyperLink1.Text = buy ? "求购" : "供应";
            HyperLink1.NavigateUrl = buy ? "/Buy/Buy.aspx" : "/Sell/Sell.aspx";
            Label1.Text = HttpUtility.HtmlEncode(WareTitle);
            Label2.Text = Label1.Text;
            // The type is appended only when it is non-empty and differs from the style; style 服务
            // with type 服务 shows just 服务.
            Label3.Text = HttpUtility.HtmlEncode(row["WareStyle"].ToString() + (type != "" && type != row["WareStyle"].ToString() ? " " + type : ""));
            // A null class name becomes "", and Trim drops the spaces left over: BigName A,
            // MediumName B and a null SmallName give "A B".
            Label4.Text = HttpUtility.HtmlEncode((row["BigName"].ToString() + " " + row["MediumName"].ToString() + " " + row["SmallName"].ToString()).Trim());
            Image1.ImageUrl = row["ImageName1"].ToString().Trim() != "" ? "/UploadFiles/WareCut/" + row["ImageName1"].ToString().Trim() : "/images/nopic3.gif";
            Literal1.Text = Rows(row, Fields(row["WareStyle"].ToString()));
            // DBNull is not formattable, so a missing date shows as an empty string.
            Label5.Text = string.Format("{0:yyyy-MM-dd}", row["UpdateDate"]);
            Label6.Text = string.Format("{0:yyyy-MM-dd}", row["EndDate"]);
            Literal2.Text = row["Content"].ToString();

            //公司信息
            HyperLink2.Text = HttpUtility.HtmlEncode(row["CompanyName"].ToString());
            // With TwoConfirm "1", the company link uses the user name as a host prefix ahead of
            // TwoBack; otherwise it is an app-relative path ending in HRhtml.
            if (TwoConfirm == "1")
            {
                HyperLink2.NavigateUrl = "http://" + row["UserName"].ToString() + TwoBack;
            }
            else
            {
                HyperLink2.NavigateUrl = "~/" + row["UserName"].ToString() + HRhtml;
            }
            //联系方式：求购按 BuyTel，供应按 SellMessge
            bool login = Session["FrontUserId"] != null;
            bool vip = login && Session["FrontMemberType"] != null && Session["FrontMemberType"].ToString() == "2";
            // For a buy, contacts show unless BuyTel is "2" and the visitor is not vip
            // (FrontMemberType "2"). For supply, SellMessge "0" shows them to everyone, any other
            // value needs a login, and "2" also needs vip. For example, SellMessge "1" with a
            // logged-in ordinary member shows them.
            Panel2.Visible = buy ? (BuyTel != "2" || vip) : (SellMessge == "0" || (login && (SellMessge != "2" || vip)));
            Label7.Visible = !Panel2.Visible;
            if (Panel2.Visible)
            {
                // Rows is reused with a fixed contact list, so blank contact fields are left out.
                Literal3.Text = Rows(row, "联系人:RealName|电话:Tel|手机:Phone|传真:Fax|电子邮件:Email|地址:Address");
            }
            else
            {
                // A logged-in visitor without the right member type is told which member level is
                // needed; anyone else gets a sign-in link.
                Label7.Text = login ? "仅" + HighMember + "会员可查看联系方式" : "请<a href='" + signin + "'>登录</a>后查看联系方式";
            }
            HyperLink3.Text = buy ? "报价" : "询价";
            HyperLink3.NavigateUrl = buy ? "/message/Quotation.aspx?WareId=" + row["WareId"].ToString() : "/Enquiry/" + row["WareId"].ToString() + HRhtml;
        }
    }
}
