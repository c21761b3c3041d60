/*
 * Lists the bids in HR_ShowBidding whose State is 1 or 2 in a paged grid, adding the ware title
 * and style, the company and user names and a price rank within each class. An admin can approve,
 * revoke or delete the checked rows, or open one row in SystemPanel1 to edit it. Approving,
 * revoking and saving also write IsTop, KeyPrice, KeyPriceLevel and ForKeyTwo into HR_WareInfor
 * for the ware bound to the bid. Page_Load checks rights first. Every action that changes data
 * then calls GridDataBind, so the grid shows the new state.
 */
namespace PelviLin.admin.system_setting
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using JalneMex.Service;
	using Quatalin.SystemManage.Controls;
	using Quatalin.SystemManage.SqlHelper;
	using JalneMex.Web.UI.WebControls.EzDataGrid;
	using PelviLin.PririVik_Base;
	
	/// <summary>
	///		Manage_KeyWordCompany 的摘要说明。
	/// </summary>
	public class Manage_KeyWordCompany : PelviLin.PririVik_Base.AdminPage
	{

		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel5;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton10;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton4;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton7;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton8;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton9;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup3;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
		protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected Quatalin.SystemManage.Controls.MyButton MyButton1;
		protected Quatalin.SystemManage.Controls.MyButton MyButton2;
		protected Quatalin.SystemManage.Controls.MyButton MyButton3;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
 

		/// <summary>
		/// Cells 1 and 0 are parsed as Id and ClassId before the command name is checked, so any
		/// command on a row whose first two cells are not integers throws.
		/// </summary>
		protected void EzBaseDataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			int Id=int.Parse(e.Item.Cells[1].Text);
			int ClassId=int.Parse(e.Item.Cells[0].Text);
			if(e.CommandName=="Select")
			{
				SystemPanel1.Visible=true;
				DataView dv;
				string send;
				// PriceOrder is one plus the number of bids in the same ClassId with a strictly
				// higher showprice. For prices 80, 80, 50 and 30, both 80s rank 1, 50 ranks 3 and
				// 30 ranks 4, so tied bids share a rank.
				dv=DataSqlHelper.Instance.ExecuteDataView("select *,(select WareTitle from HR_WareInfor where HR_WareInfor.WareId=a.WareId) as WareTitle,(select WareStyle from HR_WareInfor where HR_WareInfor.WareId=a.WareId) as WareStyle,(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=a.UserId) as CompanyName,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=a.UserId) as UserName,(select count(*)+1  from HR_ShowBidding b where b.showprice>a.showprice and ClassId="+ClassId.ToString()+") as PriceOrder from HR_ShowBidding a  where    id="+Id.ToString(),"HR_ShowBidding");
				this.SystemPanel1.Dt=dv.Table;
				this.SystemPanel1.Retrieve();
				// dv[0] expects the Id to exist; if the query returns no row, this throws.
				this.BaseLabel2.Text=dv[0]["WareId"].ToString();
				string strPrice=dv[0]["PriceOrder"].ToString();
                // Ranks 1 to 4 check BaseRadioButton1 to BaseRadioButton4, and rank 5 checks
                // BaseRadioButton7; any other rank checks no button.
                switch (strPrice)
				{
					case "1":
						this.BaseRadioButton1.Checked=true;break;
					case "2":
						this.BaseRadioButton2.Checked=true;break;
					case "3":
						this.BaseRadioButton3.Checked=true;break;
					case "4":
						this.BaseRadioButton4.Checked=true;break;
					case "5":
						this.BaseRadioButton7.Checked=true;break;
					default:
						break;
				}
				
				// Style 120 cut to char(8) gives the "yyyy-mm-" part of the month after
				// RequsetDate, and appending '01' makes the first day of that next month, whatever
				// day the request fell on.
				dv=DataSqlHelper.Instance.ExecuteDataView(" SELECT  convert(char(8),dateadd(month,1,RequsetDate),120)+'01' as FirstDay from HR_ShowBidding where   id="+Id.ToString(),"HR_ShowBidding");
				if(dv.Count>0)
				{
					BaseTextBox1.Text=dv[0]["FirstDay"].ToString();
				}
				// The end date comes from dbo.getLastDateByMonth applied to the same next month,
				// so both text boxes describe the month after the request.
				dv=DataSqlHelper.Instance.ExecuteDataView(" SELECT dbo.getLastDateByMonth(dateadd(month,1,RequsetDate)) as LastDay from HR_ShowBidding where   id="+Id.ToString(),"HR_ShowBidding");
                if(dv.Count>0)
				{
					BaseTextBox2.Text=dv[0]["LastDay"].ToString();
				}
			}
			
		}

		protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
		{
			GridDataBind();
		}
		/// <summary>
		/// Rebinds the grid from the database, then rewrites the template labels and links in each
		/// row for display.
		/// </summary>
		private void GridDataBind()
		{
			//绑定数据
			DataView dv;
			string strSql;
			// The rank here uses each row's own classid rather than a fixed one. The order by
			// class, then price descending, makes the rank grow down each class group.
			strSql="select *,(select WareTitle from HR_WareInfor where HR_WareInfor.WareId=a.WareId) as WareTitle,(select WareStyle from HR_WareInfor where HR_WareInfor.WareId=a.WareId) as WareStyle,(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=a.UserId) as CompanyName,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=a.UserId) as UserName,(select count(*)+1  from HR_ShowBidding b where b.showprice>a.showprice and b.classid=a.classid) as PriceOrder from HR_ShowBidding a  where State in(1,2) order by Classid asc, ShowPrice desc ";//申请中，通过
			dv=DataSqlHelper.Instance.ExecuteDataView(strSql,"HR_ShowBidding");
			EzBaseDataGrid1.DataSource=dv;
			EzBaseDataGrid1.DataBind();	
			int i;
			JudgeFunction ck=new JudgeFunction();
			// Template controls are looked up by ID in each bound item; a row missing any of them
			// throws on first use.
			for(i=0;i<EzBaseDataGrid1.Items.Count;i++)
			{
				HyperLink mylink;
				mylink=(HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
				HyperLink mylink2;
				mylink2=(HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
				Label lbl;
				lbl=(Label)EzBaseDataGrid1.Items[i].FindControl("Label6");
				Label sendType;
				sendType=(Label)EzBaseDataGrid1.Items[i].FindControl("Label3");
				Label UserID;
				UserID=(Label)EzBaseDataGrid1.Items[i].FindControl("Label7");
				Label hIndex;
				hIndex=(Label)EzBaseDataGrid1.Items[i].FindControl("Label8");
				Label spac;
				spac=(Label)EzBaseDataGrid1.Items[i].FindControl("Label2");
				Label fTime;
				fTime=(Label)EzBaseDataGrid1.Items[i].FindControl("Label10");
				fTime.Text=ck.FormatDate(fTime.Text).ToString();
				if(TwoConfirm=="1")
				{
					mylink2.NavigateUrl="http://"+UserID.Text.ToString()+TwoBack;
				}
				else
				{
					mylink2.NavigateUrl="/"+ UserID.Text.ToString()+HRhtml;
				}
				// Label6 holds the ware id. When it is empty, the link text is replaced and no
				// NavigateUrl is set.
				if(lbl.Text.ToString()!="")
				{
					// Only the send type "求购" leads to BuyDetail; every other value leads to
					// SellDetail.
					if(sendType.Text.ToString()=="求购")
					{
					mylink.NavigateUrl="~/BuyDetail/"+lbl.Text.ToString()+HRhtml;

					}else
					{
						mylink.NavigateUrl="~/SellDetail/"+lbl.Text.ToString()+HRhtml;

					}
				}else
				{
					mylink.Text="未绑定产品";
				}
				//产品档案链接结束

				if(hIndex.Text.ToString()=="0")
				{
					spac.Text="一口价";
				}else
				{
					spac.Text="加价";
				}
				Label wareState;
				wareState=(Label)EzBaseDataGrid1.Items[i].FindControl("Label12");
				// These checks run one after another on the same label. Once "1" is replaced by
				// text, the later comparisons no longer match, and values outside 1 to 3 are shown
				// as they are.
				if(wareState.Text=="1")
				{
					wareState.Text="申请中";
				}
				if(wareState.Text=="2")
				{
					wareState.Text="通过审核";
				}
				if(wareState.Text=="3")
				{
					wareState.Text="失效";
				}
				

			}
			// The grid items are already built by DataBind, so the view is no longer needed once
			// the loop ends.
			if (dv!=null)
			{
				dv.Dispose();
			}
		}

		protected void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Hides the edit panel without saving anything.
			this.SystemPanel1.Visible=false;
		}

		/// <summary>
		/// Approves every checked row: sets the bid State to 2 and copies Label11, Label4 and
		/// Label5 into the ware's IsTop, KeyPrice and KeyPriceLevel.
		/// </summary>
		protected void MoreCheckEvent(object sender, System.EventArgs e)
		{
			int i=0;
			string strSql="";			
			// All rows share one transaction. Any exception rolls back every row, writes the
			// exception to the response and skips the rebind.
			DataSqlHelper.Instance.BeginTransaction();
			try
			{
				for(i=0;i<EzBaseDataGrid1.Items.Count;i++)
				{
					CheckBox sendcheck=(CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
					if(sendcheck.Checked)
					{
						Label idtext;
						Label sendtext;
						Label spac;
						Label bzText;
						idtext=(Label)EzBaseDataGrid1.Items[i].FindControl("Label9");
						sendtext=(Label)EzBaseDataGrid1.Items[i].FindControl("Label6");
						bzText=(Label)EzBaseDataGrid1.Items[i].FindControl("Label11");
						spac=(Label)EzBaseDataGrid1.Items[i].FindControl("Label4");
						Label endState=(Label)EzBaseDataGrid1.Items[i].FindControl("Label5");
						strSql="update HR_ShowBidding set State=2 where Id="+idtext.Text.ToString();
						DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strSql);
						
						// ForKeyTwo becomes 2 only when the level label reads "2"; every other
						// level stores 0.
						if(endState.Text.ToString()=="2")
						{
							strSql="update HR_WareInfor set ForKeyTwo=2,IsTop="+bzText.Text.ToString()+",KeyPrice="+spac.Text.ToString()+",KeyPriceLevel='"+endState.Text.ToString()+"' where WareId="+sendtext.Text.ToString();
						}
						else
						{
							strSql="update HR_WareInfor set ForKeyTwo=0,IsTop="+bzText.Text.ToString()+",KeyPrice="+spac.Text.ToString()+",KeyPriceLevel='"+endState.Text.ToString()+"' where WareId="+sendtext.Text.ToString();
						}
						DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strSql);
					}
				}
				DataSqlHelper.Instance.CommitTransaction();
				GridDataBind();
			}
			catch(Exception err)
			{DataSqlHelper.Instance.RollBackTransaction();
				Response.Write(err);}	
		}

		/// <summary>
		/// Revokes the checked rows: it clears the ware's key fields and sets the bid State to 3,
		/// which the grid query filters out on rebind.
		/// </summary>
		protected void MoreCheckEvent2(object sender, System.EventArgs e)
		{
			int i=0;
			string strSql="";			
			DataSqlHelper.Instance.BeginTransaction();
			try
			{
				for(i=0;i<EzBaseDataGrid1.Items.Count;i++)
				{
					CheckBox sendcheck=(CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
					if(sendcheck.Checked)
					{
						Label sendtext;
						Label idtext;
						sendtext=(Label)EzBaseDataGrid1.Items[i].FindControl("Label6");
						idtext=(Label)EzBaseDataGrid1.Items[i].FindControl("Label9");
						// The ware update runs before the bid update inside the same transaction,
						// so both are kept or neither is.
						strSql="update HR_WareInfor set IsTop=0,KeyPrice=null,KeyPriceLevel=null,ForKeyTwo=null where WareId="+sendtext.Text.ToString();
						DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strSql);
						strSql="update HR_ShowBidding set State=3 where Id="+idtext.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strSql);
					}
				}
				DataSqlHelper.Instance.CommitTransaction();
				GridDataBind();
			}
			catch(Exception err)
			{DataSqlHelper.Instance.RollBackTransaction();
				Response.Write(err);}	
		}

		/// <summary>
		/// Clears the ware's key fields and then deletes the bid row, so the ware keeps no key
		/// price from a bid that no longer exists.
		/// </summary>
		protected void MoreDeleteEvent(object sender, System.EventArgs e)
		{
			int i=0;
			string strSql="";			
			DataSqlHelper.Instance.BeginTransaction();
			try
			{
				//多选删除
				for(i=0;i<EzBaseDataGrid1.Items.Count;i++)
				{
					CheckBox sendcheck=(CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
					if(sendcheck.Checked)
					{
						Label idtext;
						Label sendtext;
						idtext=(Label)EzBaseDataGrid1.Items[i].FindControl("Label9");
						sendtext=(Label)EzBaseDataGrid1.Items[i].FindControl("Label6");
						
						strSql="Update HR_WareInfor set IsTop=0,KeyPrice=null ,KeyPriceLevel=null,ForKeyTwo=null where WareId="+sendtext.Text.ToString();
						DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strSql);
						strSql="Delete from  HR_ShowBidding  where Id="+idtext.Text.ToString();
						DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strSql);
					}
				}
				DataSqlHelper.Instance.CommitTransaction();
				GridDataBind();
			}
			catch(Exception err)
			{DataSqlHelper.Instance.RollBackTransaction();
				Response.Write(err);}	
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Session["SysUserId"] must be set, or ToString throws before the rights check runs. A
			// result of 0 sends the user to the error page.
			if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
			{
				Response.Redirect("/Error/Error.aspx?ErrorId=1");
			}
			// The grid binding, primary key and hidden panel are set only on first load; postbacks
			// keep them through view state and the event handlers.
			if(!IsPostBack)
			{
				//绑定数据GRID
				GridDataBind();
				//对HR_ShowBidding 插入更新的页面设置主键
				SystemPanel1.CreatePrimaryKeys(new string[]{"Id"});		
				//页面加载完毕，隐藏保存修改更新的数据
				this.SystemPanel1.Visible=false;
			}

		}

		/// <summary>
		/// Saves the panel's row, then mirrors the chosen state into HR_WareInfor, using
		/// BaseRadioButtonGroup1 for IsTop, BaseLabel1 for KeyPrice and BaseLabel5 for the level.
		/// </summary>
		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
			string strSql;
			DataRow drnew= JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel1);
			DataRow droldp = JalneMex.Web.Service.WebDataService.CreateOldDr(this.SystemPanel1);
			// This update runs outside any transaction, so if the later ware update fails, the bid
			// change stays saved.
			this.SystemPanel1.UpdateDataNoCheck(drnew,droldp);
			// A state of "2" copies the bid's values into the ware, as approval does; "3" clears
			// them, as revoking does; any other state leaves the ware untouched.
			if(BaseRadioButtonGroup3.ControlText.ToString()=="2")
			{
				strSql="";
				if(BaseLabel5.Text=="2")
				{
					strSql="update HR_WareInfor set ForKeyTwo=2, IsTop="+BaseRadioButtonGroup1.ControlText.ToString()+",KeyPrice="+this.BaseLabel1.Text+",KeyPriceLevel='"+BaseLabel5.Text.Trim()+"' where WareId="+BaseLabel2.Text.ToString();
				}
				else
				{
					strSql="update HR_WareInfor set ForKeyTwo=0, IsTop="+BaseRadioButtonGroup1.ControlText.ToString()+",KeyPrice="+this.BaseLabel1.Text+",KeyPriceLevel='"+BaseLabel5.Text.Trim()+"' where WareId="+BaseLabel2.Text.ToString();
				}
				
				DataSqlHelper.Instance.ExecuteNonQuery(strSql);
			}
			if(BaseRadioButtonGroup3.ControlText.ToString()=="3")
			{
				strSql="update HR_WareInfor set IsTop=0 ,KeyPrice=null,KeyPriceLevel=null,ForKeyTwo=null where WareId="+BaseLabel2.Text.ToString();
				DataSqlHelper.Instance.ExecuteNonQuery(strSql);
			}
			GridDataBind();
		}
	}
}
