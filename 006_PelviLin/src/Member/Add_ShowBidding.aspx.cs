/*
 * Lets the signed-in member place a new bid on a product class's ShowPrice, or edit a bid they
 * already placed. Page_Load fills the first-level class list and, when the query string has an Id,
 * loads that user's HR_ShowBidding row into SystemPanel1. SaveButton2 looks up the ClassId typed
 * into BaseTextBox4 and shows that class's key-price data, the highest bid so far, the list of
 * bids, and the last day of the current month. SaveButton1 then either updates the loaded row or
 * inserts a new bid priced from BasePrice plus an added amount, or from an explicit price. Queries
 * on the member's own bids filter by the FrontUserId session value.
 */
using PelviLin.HRb2b_Base;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using JalneMex.Data;
using JalneMex.Web.UI.WebControls.EzDataGrid;
using JalneMex.Web.UI.WebControls.EzLabel;
using JalneMex.Web.UI.WebControls.EzListBox;
using JalneMex.Web.UI.WebControls.EzRadioButton;
using JalneMex.Web.UI.WebControls.EzTextBox;
using Quatalin.SystemManage.Controls;
using Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;

namespace PelviLin.Member
{
    public class Add_ShowBidding : PelviLin.PririVik_Base.MemberPage

    {
        /// <summary>
        /// Control fields bound to the markup by ID; the handlers read BaseTextBox2, BaseTextBox3
        /// and BaseTextBox4 as inputs and write results into the labels and the grid.
        /// </summary>
        protected BaseLabel BaseLabel1;
        protected BaseLabel BaseLabel2;
        protected BaseLabel BaseLabel3;
        protected BaseLabel BaseLabel4;
        protected BaseLabel BaseLabel5;
        protected BaseLabel BaseLabel6;
        protected BaseLabel BaseLabel7;
        protected BaseLabel BaseLabel8;
        protected BaseLabel BaseLabel9;
        protected BaseListBox BaseListBox1;
        protected BaseListBox BaseListBox2;
        protected BaseListBox BaseListBox3;
        protected BaseRadioButton BaseRadioButton1;
        protected BaseRadioButton BaseRadioButton2;
        protected BaseRadioButton BaseRadioButton3;
        protected BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected BaseTextBox BaseTextBox1;
        protected BaseTextBox BaseTextBox2;
        protected BaseTextBox BaseTextBox3;
        protected BaseTextBox BaseTextBox4;
        protected BaseTextBox BaseTextBox5;
        protected EzBaseDataGrid EzBaseDataGrid1;
        protected HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.Label Label7;
        protected SaveButton SaveButton1;
        protected SaveButton SaveButton2;
        protected SystemPanel SystemPanel1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers the type with the Ajax utility so script on the page can call its methods
            // without a postback.
            Ajax.Utility.RegisterTypeForAjax(typeof(PririVik_Base.SystemAjax.ShowInforManage));
            // These client checks run before each save postback, and a false return from the
            // script cancels the submit; they are set on every request, not only the first.
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            SaveButton2.Attributes["onclick"] = "javascript:return SaveCheck2();";
            if (!IsPostBack)
            {
                // A zero from RightCheck disables only SaveButton1; SaveButton2 only reads and
                // displays data, so it stays usable.
                if (RightCheck("PriceOrder", "HR_ShowBidding") == 0)
                {
                    this.SaveButton1.Enabled = false;
                }

                DataView dataView=new DataView();
                // Id must be set as the panel key before Retrieve or the later update can match
                // rows.
                this.SystemPanel1.CreatePrimaryKeys(new string[] { "Id" });
                OneClassBind(BaseListBox1);
                if (ContactKey(Request.QueryString.AllKeys, "Id"))
                {
                 int id=int.Parse(Request.QueryString["Id"].ToString());
                 // The UserId filter means an Id that belongs to another member returns no rows,
                 // so the panel stays empty; a non-numeric Id makes int.Parse throw.
                 dataView = DataSqlHelper.Instance.ExecuteDataView("select * from HR_ShowBidding where Id=" +id + " and UserId=" + this.Session["FrontUserId"].ToString());
                 if (dataView.Count>0)
                 {
                     this.SystemPanel1.Dt = dataView.Table;
                     this.SystemPanel1.Retrieve();
                 }
                }

                BaseListBox1.Attributes["onchange"] = "javascript:return GetClass1(this);";
                BaseListBox2.Attributes["onchange"] = "javascript:return GetClass2(this);";
                BaseListBox3.Attributes["onchange"] = "javascript:return GetClass3(this);";
            }
        }
        protected void SaveButton1_Click(object sender, EventArgs e)
        {

            // A true result from PromiteSql on the panel's inputs stops the save with a message
            // before anything is written.
            if (CommonService.Instance.PromiteSql(this.SystemPanel1))
            {
                this.RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
                return;
            }


            DataRow dr = JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel1);
            DataView dataView = new DataView();
            //根据ClassId找出展示价格
            int basePrice =0;
            int writePrice = 0;


            // An Id in the query string selects the edit path. The row is read again with the user
            // filter and the click does nothing if it is gone; editing skips the duplicate check
            // and the price calculation, passes the panel's new and old rows to UpdateDataNoCheck,
            // and closes the window from script.
            if (ContactKey(Request.QueryString.AllKeys, "Id"))
            {
                int id = int.Parse(Request.QueryString["Id"].ToString());
                dataView = DataSqlHelper.Instance.ExecuteDataView("select * from HR_ShowBidding where Id=" + id + " and UserId=" + this.Session["FrontUserId"].ToString(), "HR_ShowBidding");
                if (dataView.Count == 0)
                {
                    return;
                }
                DataRow dr2 = JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel1);
                DataRow dr3 = JalneMex.Web.Service.WebDataService.CreateOldDr(this.SystemPanel1);
                this.SystemPanel1.UpdateDataNoCheck(dr2, dr3);
                ClientScript.RegisterStartupScript(GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
                return;
            }

            // For a new bid, an existing State=1 bid by the same member for this ClassId blocks
            // another one; single quotes are doubled so the text stays inside the SQL literal.
            dataView = DataSqlHelper.Instance.ExecuteDataView("select * from HR_ShowBidding where State=1 and ClassId='" + this.BaseTextBox4.Text.Trim().Replace("'", "''") + "' and UserId=" + this.Session["FrontUserId"].ToString(), "HR_ShowBidding");
 
            if (dataView.Count > 0)
            {
                this.RegisterMessageBox("不能在同期内为该类别重复竞价！");
                return;
            }
            //添加时
            string classId = this.BaseTextBox4.Text.ToString().Replace("'", "''");
            // basePrice stays 0 when the class has no HR_KeyPrice row.
            dataView = DataSqlHelper.Instance.ExecuteDataView("select * from HR_KeyPrice where ClassId='" + classId + "'", "HR_KeyPrice");
            if (dataView.Count>0)
            {
                basePrice =int.Parse(dataView[0]["BasePrice"].ToString()) ;
            }

            // The new Id is one more than the value GetMaxNo returns for the panel's table, and it
            // is then passed to SaveDataUseMaxNo as the key column.
            int MaxID = DataSqlHelper.Instance.GetMaxNo("Id", this.SystemPanel1.TableName) + 1;

            dr["Id"] = MaxID;
            dr["UserId"] = this.Session["FrontUserId"].ToString();
           // An explicit price in BaseTextBox3 wins and AddPrice is stored as 0; for example "150"
           // gives ShowPrice 150. Otherwise BasePrice 100 with BaseTextBox2 "20" gives 120, and an
           // empty BaseTextBox2 makes int.Parse throw.
           if (this.BaseTextBox3.Text!="")
           {
               writePrice = int.Parse(this.BaseTextBox3.Text);
               dr["AddPrice"] = "0";
           }
           else
           {
               writePrice = basePrice + int.Parse(this.BaseTextBox2.Text);
           }
          
            dr["ShowPrice"] = writePrice.ToString();

            this.SystemPanel1.SaveDataUseMaxNo(dr,"Id");
            HRb2b_Base.NavigateManage.Instance.RedirectionS("已经提交成功！", "Add_ShowBidding",Response);
        }
        /// <summary>
        /// Shows pricing details for the class in BaseTextBox4 so the member can choose a bid
        /// before pressing SaveButton1.
        /// </summary>
        protected void SaveButton2_Click(object sender, EventArgs e)
        {
            string classId = this.BaseTextBox4.Text.ToString().Replace("'", "''");
            DataView dataView = DataSqlHelper.Instance.ExecuteDataView("select * from HR_KeyPrice where ClassId='" + classId + "'", "HR_KeyPrice");
            if (dataView.Count>0)
            {

                Label2.Text = dataView[0]["KeyWord"].ToString();
                BaseLabel1.Text = dataView[0]["KeyWord"].ToString();
                BaseLabel2.Text = dataView[0]["BasePrice"].ToString() + "元";
                BaseLabel3.Text = dataView[0]["Price"].ToString() + "元";
                BaseLabel8.Text = dataView[0]["AddPrice"].ToString() + "元";
                BaseLabel9.Text = dataView[0]["AddPrice"].ToString() ;
                Label6.Text = dataView[0]["BasePrice"].ToString();
            }
            else 
            {
                // Without a key-price row the base and price labels show placeholder text.
                BaseLabel2.Text = this.BaseTextBox1.Text.ToString();
                Label1.Text = this.BaseTextBox1.Text.ToString();
                BaseLabel2.Text = "未赋值";
                BaseLabel3.Text = "未赋值";
            }

            // MAX over no matching rows returns NULL, and DBNull prints as an empty string, so the
            // empty check below means the class has no bids yet.
            dataView = DataSqlHelper.Instance.ExecuteDataView("select Max(ShowPrice) as maxprice  from HR_ShowBidding where  ClassId='" + classId + "'", "HR_ShowBidding");

            if (dataView[0]["maxprice"].ToString() != "")
            {
              BaseLabel4.Text=dataView[0]["maxprice"].ToString();
              Label5.Text = dataView[0]["maxprice"].ToString()+"元";
              // Subqueries add each bidder's CompanyName and UserName to every bid row for the
              // class.
              DataView dataViewGrid = DataSqlHelper.Instance.ExecuteDataView("select * ,(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_ShowBidding.UserId)as CompanyName ,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_ShowBidding.UserId) as UserName from HR_ShowBidding  where  ClassId='" + classId + "'", "HR_ShowBidding");
              EzBaseDataGrid1.DataSource = dataViewGrid;
              EzBaseDataGrid1.DataBind();
              // Each row's HyperLink1 target is built from that row's Label9 text: when TwoConfirm
              // is "1" it becomes an absolute http address ending with TwoBack, otherwise a
              // site-relative path ending with HRhtml.
              for (int j = 0; j < EzBaseDataGrid1.Items.Count; j++)
              {
                  HyperLink hyl = (HyperLink)EzBaseDataGrid1.Items[j].FindControl("HyperLink1");
                  System.Web.UI.WebControls.Label label = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[j].FindControl("Label9");//二级域名;
                  if (TwoConfirm=="1")
                  {
                      hyl.NavigateUrl = "http://" + label.Text.ToString()+TwoBack;
                  }
                  else
                  {
                      hyl.NavigateUrl = "/" + label.Text.ToString() + HRhtml;
                  }
              }

            }
            else
            {
                BaseLabel4.Text = "暂无竞价记录";
                Label5.Text = "暂无竞价记录";
                this.Label7.Visible = true;
                EzBaseDataGrid1.Visible = false;
            }
            // DATEDIFF from day 0 plus one month gives the first day of next month, and stepping
            // back 3 ms lands on the last moment of this month; style 120 cut to 10 characters
            // leaves yyyy-mm-dd.
            dataView = DataSqlHelper.Instance.ExecuteDataView("Select convert(varchar(10),dateadd(ms,-3,DATEADD(mm, DATEDIFF(m,0,getdate())+1, 0)),120) as lastdate ", "lastdate");
           Label4.Text =dataView[0]["lastdate"].ToString();
            if (dataView != null) { dataView.Dispose(); }


        }
        /// <summary>
        /// 一级类别绑定
        /// </summary>
        /// <param name="baselistbox">ListBox控件</param>
        private void OneClassBind(BaseListBox baselistbox)
        {
            // Clearing first keeps a repeated bind from appending duplicate entries.
            baselistbox.Items.Clear();
            // ParentID=0 marks the top-level classes; Name is shown and WareClassId becomes each
            // item's value.
            string sqlOneClass = "select * from HR_WareClass  where ParentID=0 order by WareClassId ";
            DataView dvOneClass = DataSqlHelper.Instance.ExecuteDataView(sqlOneClass, "HR_WareClass");
            baselistbox.BindList(dvOneClass, "Name", "WareClassId");
            if (dvOneClass != null) { dvOneClass.Dispose(); }
        }
        /// <summary>
        /// 二三级类别绑定
        /// </summary>
        /// <param name="baselistbox">当前ListBox控件</param>
        /// <param name="upId">上级ListBoxID</param>
        private void TwoClassBind(BaseListBox baselistbox, int upId)
        {
            // Lists the children of upId ordered by WareClassId; here the list is cleared only
            // after the query has returned, so a failed query leaves the old items in place.
            string sqlOneClass = "select * from HR_WareClass  where ParentID=" + upId + "order by WareClassId ";
            DataView dvOneClass = DataSqlHelper.Instance.ExecuteDataView(sqlOneClass, "HR_WareClass");
            baselistbox.Items.Clear();
            baselistbox.BindList(dvOneClass, "Name", "WareClassId");
            if (dvOneClass != null) { dvOneClass.Dispose(); }
        }
    }
}
