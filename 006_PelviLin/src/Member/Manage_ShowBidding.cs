/*
 * Manages the signed-in member's HR_ShowBidding keyword bids across three panels. GridDataBind
 * always lists the member's bids with the bound product's title and style and a rank within the
 * class. A ClassId query value shows Panel1 with every bid on that class plus the member's own
 * price and rank. An Id query value shows Panel2 with the member's products in that bid's class,
 * so one can be bound. Choosing a product updates the bid's WareId; for a state 2 bid it also
 * moves the Istop value from the old product to the new one. Bids can be deleted only while in
 * state 1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelviLin.PririVik_Base;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Data;
using JalneMex.Service;

namespace PelviLin.Member{
    public class Manage_ShowBidding : MemberPage{
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid2;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid3;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label12;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.WebControls.Panel Panel3;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
    

        /// <summary>
        /// Column 0 holds the bid id and column 1 its state. Only state 1 rows are deleted and then
        /// rebound; any other state shows a fixed message box and leaves the row in place.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source,System.Web.UI.WebControls.DataGridCommandEventArgs e){
            int ClassId;
            string State;
            ClassId=int.Parse(e.Item.Cells[0].Text);
            State=e.Item.Cells[1].Text;
            string selectstr="";
            if(e.CommandName=="delete")
            {
                if(State=="1")
                {
                    selectstr="delete from HR_ShowBidding where id="+ClassId.ToString();
                    DataSqlHelper.Instance.ExecuteNonQuery(selectstr);
                    GridDataBind();

                }
                else
                 {
                     RegisterMessageBox("该竞价信息已经生效不能删除，请联系系统管理员删除此信息！");

                 }
                
            }
        }

        protected void EzBaseDataGrid1_PageNavigate(object sender,System.EventArgs e){
            GridDataBind();
        }

        protected void EzBaseDataGrid3_ItemCommand(object source,System.Web.UI.WebControls.DataGridCommandEventArgs e){
            int WareId,Id;
            // WareId comes from the clicked product row and Id from the query string. Without an
            // Id value, Request.QueryString["Id"] is null and ToString throws.
            WareId=int.Parse(e.Item.Cells[0].Text);
            Id=int.Parse(Request.QueryString["Id"].ToString());
            string selectstr="";
            if(e.CommandName=="Select")
            {
                // Reloads the bid filtered by both Id and the session's FrontUserId, so a bid
                // belonging to another user yields no rows and nothing is changed.
                System.Data.DataView dv=DataSqlHelper.Instance.ExecuteDataView("select * from HR_ShowBidding where Id="+Id.ToString()+" and UserId="+this.Session["FrontUserId"].ToString(),"HR_ShowBidding");
                if(dv.Count>0)
                {
                    if(dv[0]["State"].ToString()=="1")
                    {
                        selectstr="update HR_ShowBidding set  WareId="+WareId.ToString()+" where Id="+Id.ToString();
                        DataSqlHelper.Instance.ExecuteNonQuery(selectstr);
                    }
                    // dv was read before any update, so dv[0]["WareId"] is still the previously
                    // bound product. That product's Istop is set to 0 first, then the chosen
                    // product takes the bid's IsTop value, and then the bid is pointed at it.
                    // States other than 1 and 2 change nothing.
                    if(dv[0]["State"].ToString()=="2")
                    {
                        selectstr="update HR_WareInfor set  Istop=0  where WareId="+dv[0]["WareId"].ToString();
                        DataSqlHelper.Instance.ExecuteNonQuery(selectstr);
                        selectstr="update HR_WareInfor set  Istop="+dv[0]["IsTop"].ToString()+" where WareId="+WareId.ToString();
                        DataSqlHelper.Instance.ExecuteNonQuery(selectstr);
                        selectstr="update HR_ShowBidding set  WareId="+WareId.ToString()+" where Id="+Id.ToString();
                        DataSqlHelper.Instance.ExecuteNonQuery(selectstr);

                    }
                }
                // Whatever the state, the bid list is rebound and the view moves from the product
                // picker in Panel2 to Panel3.
                GridDataBind();
                Panel2.Visible=false;
                Panel3.Visible=true;

            }
        }

        /// <summary>
        /// Paging the product grid rebuilds it from the Id in the query string; without an Id
        /// nothing is rebound.
        /// </summary>
        protected void EzBaseDataGrid3_PageNavigate(object sender,System.EventArgs e){
            if(ContactKey(Request.QueryString.AllKeys, "Id"))
            {
                int Id=int.Parse(Request.QueryString["Id"].ToString());
                GridDataBind3(Id);
            }
        }

        /// <summary>
        /// Decorates each product row after GridDataBind3 binds it. When the label9 text equals the
        /// fixed buy-type text, the row links to BuyDetail; otherwise it links to SellDetail.
        /// Label11 supplies the id in both links, and HRhtml is the suffix. Label8 names the image
        /// file under /UploadFiles/Ware, and an empty path falls back to /images/nopic3.gif at 80
        /// by 100.
        /// </summary>
        private void FormatData()
        {
            int i=0;
            JudgeFunction jf=new JudgeFunction();
            for(i=0;i<EzBaseDataGrid3.Items.Count;i++)
            {
                Label Pic=(Label)EzBaseDataGrid3.Items[i].FindControl("Label11");
                Label PicPath=(Label)EzBaseDataGrid3.Items[i].FindControl("Label8");
                Label enddate=(Label)EzBaseDataGrid3.Items[i].FindControl("Label10");
                enddate.Text=jf.FormatDate(enddate.Text).ToString();
                Label WarePic=(Label)EzBaseDataGrid3.Items[i].FindControl("Label7");
                Label ww=(Label)EzBaseDataGrid3.Items[i].FindControl("label9");
                HyperLink ww1=(HyperLink)EzBaseDataGrid3.Items[i].FindControl("HyperLink5");
                if(ww.Text.ToString()=="求购")
                {
                    if(PicPath.Text.Trim()!="")
                    {
                        WarePic.Text="<a href='/BuyDetail.aspx/"+Pic.Text.ToString()+HRhtml+"' target='_blank'>"+"<image border=0 src='/UploadFiles/Ware/"+PicPath.Text.Trim()+"' width="+100+" height="+100+"></a>";
                    }
                    else
                    {
                        WarePic.Text="<a href='/BuyDetail.aspx/"+Pic.Text.ToString()+HRhtml+"' target='_blank'>"+"<image src='/images/nopic3.gif' width="+80+" height="+100+" border="+100+"></a>";
                    }
                        ww1.NavigateUrl="~/BuyDetail/"+Pic.Text.ToString()+HRhtml;
                }
                else
                {
                    if(PicPath.Text.Trim()!="")
                    {
                        WarePic.Text="<a href='/SellDetail/"+Pic.Text.ToString()+HRhtml+"' target='_blank'>"+"<image border=0 src='/UploadFiles/Ware/"+PicPath.Text.Trim()+"' width="+100+" height="+100+"></a>";
                    }
                    else
                    {
                        WarePic.Text="<a href='/SellDetail/"+Pic.Text.ToString()+HRhtml+"' target='_blank'>"+"<image src='/images/nopic3.gif' width="+80+" height="+100+" border="+100+"></a>";
                    }
                   ww1.NavigateUrl="~/SellDetail/"+Pic.Text.ToString()+HRhtml;
                }

            }
        }

        private void GridDataBind()
        {
            // PriceOrder is 1 plus the number of bids in the same class with a strictly higher
            // showprice, so equal prices share a rank: prices 50, 40 and 40 give ranks 1, 2 and 2.
            // Title and style come from the bound product and are null when WareId matches no
            // product.
            string sqlstr="select *,(select WareTitle from HR_WareInfor where HR_WareInfor.WareId=a.WareId) as WareTitle,(select WareStyle from HR_WareInfor where HR_WareInfor.WareId=a.WareId) as WareStyle,(select count(*)+1  from HR_ShowBidding b where b.showprice>a.showprice and a.classid=b.classid) as PriceOrder from HR_ShowBidding a  where UserId="+this.Session["FrontUserId"].ToString()+" order by showprice desc";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sqlstr,"HR_ShowBidding");
            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();
            int i=0;
            JudgeFunction jf=new JudgeFunction();
            for(i=0;i<EzBaseDataGrid1.Items.Count;i++)
            {
                HyperLink ww1=(HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                HyperLink ww2=(HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink3");
                Label ww=(Label)EzBaseDataGrid1.Items[i].FindControl("Label21");
                Label path=(Label)EzBaseDataGrid1.Items[i].FindControl("Label22");
                Label onlinedate=(Label)EzBaseDataGrid1.Items[i].FindControl("Label2");
                Label enddate=(Label)EzBaseDataGrid1.Items[i].FindControl("Label3");
            
                onlinedate.Text=jf.FormatDate(onlinedate.Text).ToString();
                enddate.Text=jf.FormatDate(enddate.Text).ToString();
                // Label21 holds the bound product id and Label22 its style text. An empty Label21
                // means no product is bound, so the first link gets prompt text and the second
                // link's wording switches from change to choose.
                if(ww.Text.ToString()!="")
                {
                    if(path.Text.ToString()=="求购")
                    {
                        ww1.NavigateUrl="~/BuyDetail/"+ww.Text.ToString()+HRhtml;
                    }
                    else
                    {
                        ww1.NavigateUrl="~/SellDetail/"+ww.Text.ToString()+HRhtml;
                    }
                    ww2.Text="更换产品";

                }
                else
                {
                    ww1.Text="请为您的关键词绑定产品";
                    ww2.Text="选择产品";

                }
            }
             if (dv!=null) dv.Dispose();
        }

        /// <summary>
        /// Fills Panel1 for one class: every bidder on it, highest showprice first, with company
        /// and user names, followed by the member's own bid price and rank.
        /// </summary>
        private void GridDataBind2(int ClassId)
        {
            string sqlstr="select * ,(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_ShowBidding.UserId)as CompanyName ,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_ShowBidding.UserId) as UserName from HR_ShowBidding  where  ClassId="+ClassId.ToString()+" order by showprice desc";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sqlstr,"HR_ShowBidding");
            this.EzBaseDataGrid2.DataSource = dv;
            this.EzBaseDataGrid2.DataBind();
            int i=0;
            if(dv.Count>0)
            {
                Label12.Text=dv[0]["KeyWord"].ToString();
            }
            for(i=0;i<EzBaseDataGrid2.Items.Count;i++)
            {
                HyperLink ww2=(HyperLink)EzBaseDataGrid2.Items[i].FindControl("HyperLink4");
                Label com=(Label)EzBaseDataGrid2.Items[i].FindControl("Label6");
                // When TwoConfirm is 1, each bidder links to a host made from their user name plus
                // TwoBack; otherwise the link is a site-relative path plus HRhtml.
                if(TwoConfirm=="1")
                {
                    ww2.NavigateUrl="http://"+com.Text.ToString()+TwoBack;
                }
                else
                {
                    ww2.NavigateUrl="/"+com.Text.ToString()+HRhtml;
                }
         
            }
            // Rank here counts higher bids in the given ClassId rather than through the row's own
            // classid; because the outer query is limited to that class, the number is the same.
            // If the member has no bid in this class, dv2[0] throws.
            string sqlstr2="select *,(select WareTitle from HR_WareInfor where HR_WareInfor.WareId=a.WareId) as WareTitle,(select count(*)+1  from HR_ShowBidding b where b.showprice>a.showprice and ClassId="+ClassId.ToString()+") as PriceOrder from HR_ShowBidding a  where ClassId="+ClassId.ToString()+"and  UserId="+this.Session["FrontUserId"].ToString()+" order by showprice desc";
            DataView dv2 = DataSqlHelper.Instance.ExecuteDataView(sqlstr2,"HR_ShowBidding");
            Label4.Text=dv2[0]["ShowPrice"].ToString();
            Label5.Text=dv2[0]["PriceOrder"].ToString();
            if (dv!=null) dv.Dispose();
            if (dv2!=null) dv2.Dispose();
        }
        /// <summary>
        /// Loads the bid by id and, if it exists, binds the member's products whose BigId, MediumId
        /// or SmallId equals the bid's ClassId. FormatData runs in either case.
        /// </summary>
        private void GridDataBind3(int id)
        {
            DataView dv=DataSqlHelper.Instance.ExecuteDataView("select * from HR_ShowBidding where Id="+id.ToString(),"HR_ShowBidding");
            if(dv.Count>0)
            {
                DataView dv2=DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareInfor where UserId="+this.Session["FrontUserId"].ToString()+" and (BigId="+dv[0]["ClassId"].ToString()+" or MediumId="+dv[0]["ClassId"].ToString()+" or SmallId="+dv[0]["ClassId"].ToString()+")","HR_WareInfor");
                this.EzBaseDataGrid3.DataSource = dv2;
                this.EzBaseDataGrid3.DataBind();
            }
            if (dv!=null) dv.Dispose();
            FormatData();
        }
        protected void Page_Load(object sender, System.EventArgs e){
            if(!Page.IsPostBack)
            {
                // A zero from CheckPopedom for PriceOrder redirects to Apply_Trust.aspx. Otherwise
                // the member's bid list is always bound, and the ClassId and Id branches can both
                // run, with the Id branch's panel settings applied last.
                if(CheckPopedom("PriceOrder")==0)
                {
                    Response.Redirect("Apply_Trust.aspx");
                }
                else
                {

                    GridDataBind();
                    if(ContactKey(Request.QueryString.AllKeys, "ClassId"))
                    {
                        Panel1.Visible=true;
                        Panel2.Visible=false;
                        int ClassId=int.Parse(Request.QueryString["ClassId"].ToString());
                        GridDataBind2(ClassId);
                    }
                    if(ContactKey(Request.QueryString.AllKeys, "Id"))
                    {
                        Panel2.Visible=true;
                        Panel1.Visible=false;
                        Panel3.Visible=false;
                        int Id=int.Parse(Request.QueryString["Id"].ToString());
                        GridDataBind3(Id);
                    }

                }
            }
        }

        /// <summary>
        /// Only switches from the product picker to Panel3; no data changes.
        /// </summary>
        protected void SaveButton1_Click(object sender, System.EventArgs e)
        {
            Panel2.Visible=false;
            Panel3.Visible=true;
        }

    }
}
