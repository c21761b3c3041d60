/*
 * Shows the session user's collections from HR_Collection in two kinds, chosen by the CollectStyle
 * query value: 1 for wares in EzBaseDataGrid1, 2 for companies in EzBaseDataGrid2. Page_Load
 * counts all collections and each kind for the tab links. On the first request it builds
 * FindCondition from the user id and style, then binds. Page_Load also registers a client Change
 * script for the current style. GridDataBind fills the grid for the style, and FormatData or
 * FormatData2 then run one query per row for location, links, pictures and QQ contact.
 * FindCondition is assigned only on the first request, and paging and batch delete reuse it on
 * postbacks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Service;
using Quatalin.SystemManage.SqlHelper;
using SqlHelper = Quatalin.SystemManage.SqlHelper;




namespace PelviLin.Member
{
    public partial class Manage_Collection : PelviLin.PririVik_Base.MemberPage
    {

        /// <summary>
        /// Paging rebinds with the stored condition, so the same user and style stay selected.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind(FindCondition);

        }
        protected void EzBaseDataGrid2_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind(FindCondition);

        }

        #region 格式化函数 FormatData(DataView dv)
        /// <summary>
        /// For each ware row, Label5 supplies the ware id used to look up the seller's company
        /// details. The province and city names fill the row, and the detail link and thumbnail are
        /// built from the id. infoView[0] assumes the ware has a matching HR_CompanyInfor row.
        /// </summary>
        private void FormatData(System.Data.DataView dv)
        {
            int i = 0;
            JudgeFunction jf = new JudgeFunction();

            //查找对联系人相关的信息
            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                Label wareId = (Label)EzBaseDataGrid1.Items[i].FindControl("Label5");
                Label pic = (Label)EzBaseDataGrid1.Items[i].FindControl("Label3");
                Label province = (Label)EzBaseDataGrid1.Items[i].FindControl("Label2");
                Label city = (Label)EzBaseDataGrid1.Items[i].FindControl("Label8");
                // One query runs per grid row, so a page of 20 rows makes 20 extra queries. The
                // subselects turn area ids into names and fetch the seller's user name and qq.
                DataView infoView = SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select *,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as UserName, (select qq from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_WareInfor.UserId) as qq,(select name from HR_AreaInfor where  HR_AreaInfor.Id=HR_CompanyInfor.CityID) as CityName, (select name from HR_AreaInfor where  HR_AreaInfor.Id=HR_CompanyInfor.ProvinceID) as ProvinceName from HR_WareInfor,HR_CompanyInfor where HR_WareInfor.userid=HR_CompanyInfor.userid and HR_WareInfor.wareid=" + wareId.Text.ToString(), "HR_WareInfor");
                province.Text = infoView[0]["ProvinceName"].ToString();
                city.Text = infoView[0]["CityName"].ToString();
                HyperLink h1 = (HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                Label lPictureUrl = (Label)EzBaseDataGrid1.Items[i].FindControl("Label4");

                //设置商品的链接地址
                h1.NavigateUrl = "/SellDetail/" + wareId.Text.ToString() + HRhtml;
                // The same detail URL serves both the title link and the picture link.
                string strUrl = "/SellDetail/" + wareId.Text.ToString() + HRhtml;
                if (pic.Text.Trim() != "")
                {
                    // A stored picture name points into /UploadFiles/Ware/; an empty name falls
                    // back to the shared no-picture image.
                    lPictureUrl.Text = "<a href='" + strUrl + "' target='_blank'><image border=0 src='/UploadFiles/Ware/" + pic.Text.Trim() + "' width=100 height=100></a>";
                }
                else
                {
                    lPictureUrl.Text = "<a href='" + strUrl + "' target='_blank'><image src='/images/nopic3.gif' width=100 height=100 ></a>";
                }


                Label cname = (Label)EzBaseDataGrid1.Items[i].FindControl("Label1");
                HyperLink qq = (HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink4");
                // Label1 is overwritten with the seller's qq from the lookup, and that value
                // drives the contact link below.
                cname.Text = infoView[0]["qq"].ToString();
                if (cname.Text.Trim() != "")
                {
                    // The QQ link and image are set only when a qq number exists; otherwise
                    // HyperLink4 keeps its bound values.
                    qq.NavigateUrl = "http://wpa.qq.com/msgrd?V=1&Uin=" + cname.Text.ToString() + "&Site=" + SiteName + "&Menu=yes";
                    qq.ImageUrl = "http://wpa.qq.com/pa?p=1:" + cname.Text.ToString() + ":8' alt='点击交流'>";
                }



            }


            // Disposes the view the grid was bound from, after all rows are formatted.
            if (dv != null)
            {
                dv.Dispose();
            }

        }
        #endregion

        #region 格式化函数 FormatData2(DataView dv)
        /// <summary>
        /// Does the same row work for company collections, using Label5 as the company's user id.
        /// The per-row query result replaces the dv parameter, so the view passed in is not
        /// disposed here.
        /// </summary>
        private void FormatData2(System.Data.DataView dv)
        {

            int i = 0;

            //查找对联系人相关的信息
            for (i = 0; i < EzBaseDataGrid2.Items.Count; i++)
            {
                Label userid = (Label)EzBaseDataGrid2.Items[i].FindControl("Label5");
                Label pic = (Label)EzBaseDataGrid2.Items[i].FindControl("Label3");
                Label province = (Label)EzBaseDataGrid2.Items[i].FindControl("Label2");
                Label city = (Label)EzBaseDataGrid2.Items[i].FindControl("Label8");
                dv = SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select HR_CompanyInfor.*,HR_CompanyUser.UserName,(select name from HR_AreaInfor where HR_AreaInfor.Id=HR_CompanyInfor.CountryID) as CountryName, (select name from HR_AreaInfor where HR_AreaInfor.Id=HR_CompanyInfor.ProvinceID) as ProvinceName,(select name from HR_AreaInfor where HR_AreaInfor.Id=HR_CompanyInfor.CityID) as CityName,(select name from HR_AreaInfor where HR_AreaInfor.Id=HR_CompanyInfor.TownID) as TownName  from HR_CompanyInfor,HR_CompanyUser where HR_CompanyUser.userId=HR_CompanyInfor.userId and HR_CompanyUser.userId=" + userid.Text.ToString(), "HR_CompanyUser");
                province.Text = dv[0]["ProvinceName"].ToString();
                city.Text = dv[0]["CityName"].ToString();
                HyperLink h1 = (HyperLink)EzBaseDataGrid2.Items[i].FindControl("HyperLink1");
                Label lPictureUrl = (Label)EzBaseDataGrid2.Items[i].FindControl("Label4");

                string strUrl = "";
                if (TwoConfirm == "1")
                {
                    strUrl = "http://" + dv[0]["UserName"].ToString() + TwoBack;

                }
                else
                {
                    strUrl = "/" + dv[0]["UserName"].ToString() + HRhtml;
                }
                h1.NavigateUrl = strUrl;

                if (pic.Text.Trim() != "")
                {
                    lPictureUrl.Text = "<a href='" + strUrl + "' target='_blank'><image border=0 src='/UploadFiles/Company/" + pic.Text.Trim() + "' width=100 height=100></a>";
                }
                else
                {
                    lPictureUrl.Text = "<a href='" + strUrl + "' target='_blank'><image src='/images/nopic3.gif' width=100 height=100 ></a>";
                }


                Label cname = (Label)EzBaseDataGrid2.Items[i].FindControl("Label1");
                HyperLink qq = (HyperLink)EzBaseDataGrid2.Items[i].FindControl("HyperLink4");
                // Unlike FormatData, the qq value here is Label1's bound text and is not taken
                // from the lookup.
                if (cname.Text.Trim() != "")
                {
                    qq.NavigateUrl = "http://wpa.qq.com/msgrd?V=1&Uin=" + cname.Text.ToString() + "&Site=" + SiteName + "&Menu=yes";
                    qq.ImageUrl = "http://wpa.qq.com/pa?p=1:" + cname.Text.ToString() + ":8' alt='点击交流'>";
                }



            }

        }
        #endregion

        #region 绑定数据 GridDataBind(string condition)
        /// <summary>
        /// condition is appended straight after the join and must start with " and", for example "
        /// and HR_Collection.UserId=5 and CollectStyle=1".
        /// </summary>
        private void GridDataBind(string condition)
        {
            string strSql = "select *  from  HR_Collection,  HR_WareInfor  where HR_Collection.ObjectId=HR_WareInfor.WareId" + condition + " order by HR_Collection.CreateDate desc";
            // Only style "2" switches to the company grid, and any other value shows the ware
            // grid. With no CollectStyle key, grid visibility is left as it is.
            if (ContactKey(Request.QueryString.AllKeys, "CollectStyle"))
            {
                if (Request.QueryString["CollectStyle"].ToString() == "2")
                {
                    string formStr = "select * from HR_Collection,  HR_CompanyInfor  where HR_Collection.ObjectId=HR_CompanyInfor.userId" + condition + " order by HR_Collection.CreateDate desc";
                    System.Data.DataView dt2 = SqlHelper.DataSqlHelper.Instance.ExecuteDataView(formStr, "HR_Collection");
                    EzBaseDataGrid2.Visible = true;
                    EzBaseDataGrid1.Visible = false;
                    EzBaseDataGrid2.DataSource = dt2;
                    EzBaseDataGrid2.DataBind();
                    FormatData2(dt2);
                }
                else
                {
                    EzBaseDataGrid1.Visible = true;
                    EzBaseDataGrid2.Visible = false;

                }

            }

            // The ware query runs and binds EzBaseDataGrid1 in every case, including after the
            // company grid was filled.
            DataView dt = SqlHelper.DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_Collection");


            EzBaseDataGrid1.DataSource = dt;
            EzBaseDataGrid1.DataBind();
            FormatData(dt);
        }
        #endregion

        #region 批量删除
        /// <summary>
        /// Deletes the checked rows of the grid for the current style in one transaction, then
        /// rebinds. Company rows carry CollectId in Label7, and ware rows carry it in Label9.
        /// </summary>
        protected void MoreDeleteEvent(object sender, System.EventArgs e)
        {
            CheckBox cb;
            Label lpId;
            int i = 0;
            string strSql = "";
            string Style = "";
            if (ContactKey(Request.QueryString.AllKeys, "CollectStyle"))
            {
                Style = Request.QueryString["CollectStyle"].ToString();
            }

            // A missing or non-"2" style takes the ware branch.
            if (Style == "2")
            {
                SqlHelper.DataSqlHelper.Instance.BeginTransaction();
                try
                {

                    for (i = 0; i < EzBaseDataGrid2.Items.Count; i++)
                    {
                        cb = (CheckBox)EzBaseDataGrid2.Items[i].FindControl("CheckBox1");
                        if (cb.Checked)
                        {
                            lpId = (Label)EzBaseDataGrid2.Items[i].FindControl("Label7");
                            strSql = "Delete from  HR_Collection  where CollectId=" + lpId.Text.ToString();
                            SqlHelper.DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strSql);
                        }
                    }
                    SqlHelper.DataSqlHelper.Instance.CommitTransaction();
                    GridDataBind(FindCondition);

                }
                catch (Exception ex)
                {
                    // On failure all deletes are rolled back, the exception is written to the
                    // response, and the grid is not rebound.
                    SqlHelper.DataSqlHelper.Instance.RollBackTransaction();
                    Response.Write(ex);

                }
            }
            else
            {
                SqlHelper.DataSqlHelper.Instance.BeginTransaction();
                try
                {

                    for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
                    {
                        cb = (CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                        if (cb.Checked)
                        {
                            lpId = (Label)EzBaseDataGrid1.Items[i].FindControl("Label9");
                            strSql = "Delete from  HR_Collection  where CollectId=" + lpId.Text.ToString();
                            SqlHelper.DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strSql);
                        }
                    }
                    SqlHelper.DataSqlHelper.Instance.CommitTransaction();
                    GridDataBind(FindCondition);

                }
                catch (Exception ex)
                {
                    SqlHelper.DataSqlHelper.Instance.RollBackTransaction();
                    Response.Write(ex);

                }
            }



        }
        #endregion

        #region 页面载入 PageLoad(Object sender,EventArgs e)
        protected void Page_Load(object sender, EventArgs e)
        {

            // This total covers both kinds and fills Label6.
            string Str = "select  count(*) as count1 from HR_Collection where UserId=" + this.Session["FrontUserId"].ToString();
            DataView dt = new DataView();
            dt = SqlHelper.DataSqlHelper.Instance.ExecuteDataView(Str, "HR_Collection");
            DataView dt1 = new DataView();
            // The client DeleteAllCheck result decides whether the batch delete posts back.
            MyButton3.Attributes["onclick"] = "javascript:return DeleteAllCheck();";
            if (!IsPostBack)
            {

                // Users without the "MyCircle" right are sent to Apply_Trust.aspx, and return
                // stops the rest of the load.
                if (CheckPopedom("MyCircle") == 0)
                {
                    Response.Redirect("Apply_Trust.aspx");
                    return;
                }
                // The per-kind counts go into the tab texts, for example "商机信息(3)" for three ware
                // collections.
                dt1 = SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_Collection where UserId=" + this.Session["FrontUserId"].ToString() + " and CollectStyle=1 ", "HR_Collection");
                HyperLink2.Text = "商机信息(" + dt1[0]["count2"].ToString() + ")";
                dt1 = SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_Collection where UserId=" + this.Session["FrontUserId"].ToString() + " and CollectStyle=2 ", "HR_Collection");
                HyperLink3.Text = "公司信息(" + dt1[0]["count2"].ToString() + ")";
                Label6.Text = dt[0]["count1"].ToString();
                HyperLink2.NavigateUrl = "Manage_Collection.aspx?CollectStyle=1";
                HyperLink3.NavigateUrl = "Manage_Collection.aspx?CollectStyle=2";

                if (ContactKey(Request.QueryString.AllKeys, "CollectStyle"))
                {
                    // int.Parse turns the style into plain integer text, so "02" becomes 2;
                    // non-numeric text throws.
                    FindCondition = " and HR_Collection.UserId=" + this.Session["FrontUserId"].ToString() + " and CollectStyle=" + int.Parse(Request.QueryString["CollectStyle"].ToString()).ToString();
                    string strValue = Request.QueryString["CollectStyle"].ToString();
                    // On the first request, Change receives the raw query value. On postbacks it
                    // receives the parsed value, or '1' when no style is given.
                    ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change('" + strValue + "');</script>");
                }
                else
                {
                    FindCondition = " and HR_Collection.UserId=" + this.Session["FrontUserId"].ToString() + " and CollectStyle=1";
                }

                GridDataBind(FindCondition);
            }
            else
            {
                if (ContactKey(Request.QueryString.AllKeys, "CollectStyle"))
                {
                    string strValue = int.Parse(Request.QueryString["CollectStyle"].ToString()).ToString();
                    ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change('" + strValue + "');</script>");
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change('1');</script>");
                }
            }
            // Both count views are disposed on every request, including postbacks where dt1 stays
            // the empty view created above.
            if (dt != null)
            {
                dt.Dispose();
            }
            if (dt1 != null)
            {
                dt1.Dispose();
            }

        }
        #endregion


    }
}
