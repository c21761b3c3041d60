/*
 * Shows one HR_Message chosen by the MessageID query string, the contact details of the other
 * party, and a grid of replies to it, and lets the viewer post a reply. On the first request
 * Page_Load checks the "Message" permission and that the session user is the message's UserID or
 * ForUserId. It then marks the message read, fills the labels through SelectData and binds the
 * replies through GridDataBind, which calls FormatData for each row's name. Paging and saving
 * rebind using FindCondition. Saving re-checks ownership, marks the original as replied and
 * inserts a new message with the next MessageID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using SystemControls.SqlHelper;
using JalneMex.Web.Service;
using JalneMex.Web.UI;
using JalneMex.Web.UI.WebControls;
using JalneMex.Web.UI.WebControls.EzButton;
using JalneMex.Web.UI.WebControls.EzLabel;
using JalneMex.Web.UI.WebControls.EzTextBox;
using JalneMex.Web.UI.WebControls.EzDropDownList;
using JalneMex.Web.UI.WebControls.EzListBox;
using JalneMex.Web.UI.WebControls.EzDataGrid;

namespace PelviLin.Member
{
	/// <summary>
	/// Message_Reply 的摘要说明。
	/// </summary>
	public class Message_Reply : PelviLin.PririVik_Base.MemberPage
	{
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel5;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel6;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel7;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
		protected System.Web.UI.WebControls.CheckBox CheckBox1;
		protected System.Web.UI.WebControls.CheckBox CheckBox2;
		protected System.Web.UI.WebControls.CheckBox CheckBox3;
		protected System.Web.UI.WebControls.CheckBox CheckBox4;
		protected System.Web.UI.WebControls.CheckBox CheckBox5;
		protected System.Web.UI.WebControls.CheckBox CheckBox6;
		protected System.Web.UI.WebControls.CheckBox CheckBox7;
		protected System.Web.UI.WebControls.CheckBox CheckBox8;
		protected System.Web.UI.WebControls.CheckBox CheckBox9;
		protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.LinkButton LinkButton2;
		protected System.Web.UI.WebControls.Literal Literal1;
		protected System.Web.UI.WebControls.Literal Literal2;
		protected JalneMex.Web.UI.WebControls.EzLabel.MuliteLabel MuliteLabel1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.MuliteTextBox MuliteTextBox1;
		protected System.Web.UI.HtmlControls.HtmlTableRow OpenTel;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

		/// <summary>
		/// Changing the grid page rebinds with the same condition that Page_Load set, so the grid
		/// keeps showing only replies to this message.
		/// </summary>
		protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
		{
			GridDataBind(FindCondition);		
		}
		/// <summary>
		/// Reads each grid row's message id from the template label Label11, runs one query per
		/// row, and puts that message's RealName into the row's HyperLink2. Finally it disposes the
		/// view that GridDataBind passed in.
		/// </summary>
		private void FormatData(DataView dv)
		{
			int i=0;
            JalneMex.Service.JudgeFunction jd=new JalneMex.Service.JudgeFunction();
			for(i=0;i<this.EzBaseDataGrid1.Items.Count;i++)
			{
				Label lblMessageID=(Label)this.EzBaseDataGrid1.Items[i].FindControl("Label11");
				string MessageID=lblMessageID.Text.ToString();
				string sqlstr="select * from HR_Message where MessageID="+MessageID;
				DataView dvmessage=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sqlstr,"HR_Message");
				
				HyperLink hlUserName=(HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
				
				if (dv.Count > 0)
				{
					hlUserName.Text =dvmessage[0]["RealName"].ToString();
				
				}
				
			}
			
			if(dv!=null)
			{
				dv.Dispose();
			}
			

			
		}
		/// <summary>
		/// The condition is inserted verbatim between the table name and ORDER BY, so it must be
		/// empty or start with Where. Example: " Where ReplyMessageId=15" lists the replies to
		/// message 15, newest first.
		/// </summary>
		private void GridDataBind(string condition)
		{
			string sqlstr="select * from  HR_Message "+condition+" order by HR_Message.CreateDate desc";
			DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sqlstr,"HR_Message");
			this.EzBaseDataGrid1.DataSource = dv;
			this.EzBaseDataGrid1.DataBind();	
            // FormatData has to run after DataBind, because it walks the grid items that DataBind
            // creates.
            FormatData(dv);
		}
		/// <summary>
		/// The field is filled from the query string inside each handler, because its value is not
		/// carried across postbacks.
		/// </summary>
		protected int MessageID=0;

		/// <summary>
		/// Returns true only when the message exists and the session user id, compared as text,
		/// equals its UserID or its ForUserId.
		/// </summary>
		private bool IsOwnMessage(int id)
		{
			string uid=Session["FrontUserId"].ToString();
			DataView dvown=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_Message where MessageID="+id.ToString(),"HR_Message");
			return dvown.Count>0 && (dvown[0]["UserID"].ToString()==uid || dvown[0]["ForUserId"].ToString()==uid);
		}

		/// <summary>
		/// Opens Add_Friend.aspx. It passes the other user's id when the message has a ForUserId,
		/// and otherwise passes the message id itself.
		/// </summary>
		protected void LinkButton2_Click(object sender, System.EventArgs e)
		{
			if(ContactKey(Request.QueryString.AllKeys,"MessageID"))
			{
				// The query value must be an integer; otherwise int.Parse throws.
				MessageID=int.Parse(Request.QueryString["MessageID"].ToString());
				string sqlstr="select * from HR_Message where MessageID="+MessageID.ToString();
				DataView dvmessage=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sqlstr,"HR_Message");
				if(dvmessage[0]["ForUserId"].ToString()=="")
				{
					Response.Redirect("Add_Friend.aspx?MessageID="+MessageID.ToString());
				}
				else
				{
					Response.Redirect("Add_Friend.aspx?UserId="+dvmessage[0]["ForUserId"].ToString());
				}
			}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The key is set on every request so that SaveDataUseMaxNo in the postback handler
			// knows which column to fill.
			this.SystemPanel1.CreatePrimaryKeys(new string[]{"MessageID"});
			if(!Page.IsPostBack)
			{
				if(ContactKey(Request.QueryString.AllKeys,"MessageID"))
				{
					// A member without the "Message" permission (CheckPopedom returns 0) is sent
					// to Apply_Trust.aspx instead.
					if(CheckPopedom("Message")==0)
					{
						Response.Redirect("Apply_Trust.aspx");
					}
					else
					{
					MessageID=int.Parse(Request.QueryString["MessageID"].ToString());
					// For a non-owner the reply panel is hidden and processing stops, so nothing
					// is marked read or displayed.
					if(!IsOwnMessage(MessageID))
					{
						this.SystemPanel1.Visible=false;
						return;
					}
					// The read mark is set only when the viewer is not the message's ForUserId.
					string Sqlstr="update HR_Message set IsRead='已阅读' where MessageID="+ MessageID.ToString() + " and ForUserId<>"+ Session["FrontUserId"].ToString();
					Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(Sqlstr);
					SelectData(MessageID);
					// The grid is limited to messages whose ReplyMessageId points at this message.
					FindCondition=" Where ReplyMessageId="+MessageID.ToString();
					GridDataBind(FindCondition);
					}
				}
			}

		}

		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
			// Input that PromiteSql flags stops the save, and nothing is written.
			if(CommonService.Instance.PromiteSql(SystemPanel1))
			{
				RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
			}
			else if(this.BaseTextBox1.Text=="")
			{
				RegisterMessageBox("请输入主题");
				this.BaseTextBox1.Focus();

			}
			else
			{

				if(ContactKey(Request.QueryString.AllKeys,"MessageID"))
				{
					MessageID=int.Parse(Request.QueryString["MessageID"].ToString());
					// Ownership is checked again on postback, because the query string is read
					// afresh on every request.
					if(!IsOwnMessage(MessageID))
					{
						return;
					}
					string sqlstr="select * from HR_Message where MessageID="+MessageID.ToString();
					DataView dvmessage=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sqlstr,"HR_Message");

					DataRow dr=WebDataService.CreateNewDr(SystemPanel1);
					// The new id is the table's current maximum plus one; for example, a maximum
					// of 41 gives 42.
					int MaxNo = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.GetMaxNo("MessageID",SystemPanel1.TableName)+1;
					dr["ReplyMessageId"]=MessageID;
					dr["MessageID"]=MaxNo;
					dr["IsRead"]="未阅读";
					// The reply reverses the direction of the original: the current user becomes
					// ForUserId, the original's ForUserId becomes UserID, and CompanyName is
					// copied from ForCompanyName.
					dr["ForUserId"]=Session["FrontUserId"].ToString();
					dr["UserID"]=dvmessage[0]["ForUserId"];
					dr["CompanyName"]=dvmessage[0]["ForCompanyName"];
					string Sqlstr="update HR_Message set IsReply ='已回复' where MessageID="+ MessageID.ToString();
					Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(Sqlstr);
					this.SystemPanel1.SaveDataUseMaxNo(dr,"MessageID");
					RegisterMessageBox("发送成功！");
			        // The form is cleared, and the grid is rebound so the new reply appears in the
			        // list.
			        SystemPanel1.Reset();
					GridDataBind(FindCondition);
				}
			}
		}
		/// <summary>
		/// Loads the message by id, sets which sections are visible, and fills the detail labels.
		/// It picks one of three sources for the contact block and disposes both views at the end.
		/// </summary>
		private void SelectData(int id)
		{
			DataView dv=null;
			string sqlstr="select * from HR_Message where MessageID="+id.ToString();
			dv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sqlstr,"HR_Message");
            // BuyTel comes from outside this file; this hides the phone row only when all four
            // conditions hold.
            if (BuyTel == "2" && Session["FrontMemberType"].ToString() != "2" && dv.Count > 0 && dv[0]["MessageType"].ToString() == "2")//免费会员不开放400
            {

                OpenTel.Visible = false;
            }
			if(dv.Count>0)
			{
				// A nonzero ReplyMessageId marks this message as a reply. Replies hide both the
				// phone row and the reply form, so replies can only be posted to root messages.
				if(dv[0]["ReplyMessageId"].ToString()!="0")
				{
					OpenTel.Visible=false;
					SystemPanel1.Visible=false;
				}
				// Type "1" messages show Panel1 with the order fields. Each Ask* column equal to
				// "1" ticks its box, and boxes are never unticked here.
				if(dv[0]["MessageType"].ToString()=="1")
				{
					Panel1.Visible=true;
					Literal1.Text=dv[0]["OrderAll"].ToString();
					Literal2.Text=dv[0]["RequstPrice"].ToString();
					if(dv[0]["AskPrice"].ToString()=="1"){CheckBox1.Checked=true;}
					if(dv[0]["AskStyle"].ToString()=="1"){CheckBox2.Checked=true;}
					if(dv[0]["AskBuild"].ToString()=="1"){CheckBox3.Checked=true;}
					if(dv[0]["AskExample"].ToString()=="1"){CheckBox4.Checked=true;}
					if(dv[0]["AskOrderNum"].ToString()=="1"){CheckBox5.Checked=true;}
					if(dv[0]["AskSendDate"].ToString()=="1"){CheckBox6.Checked=true;}
					if(dv[0]["AskAbility"].ToString()=="1"){CheckBox7.Checked=true;}
					if(dv[0]["AskPacking"].ToString()=="1"){CheckBox8.Checked=true;}
					if(dv[0]["AskSQA"].ToString()=="1"){CheckBox9.Checked=true;}
				}
				this.Label1.Text=dv[0]["MessageTitle"].ToString();
				this.Label2.Text=dv[0]["CreateDate"].ToString();
				this.MuliteLabel1.Text=dv[0]["MessageContent"].ToString();
				string sqlstr2="";
				DataView dv2=null;			
				// First case: the viewer is the recipient of a root message. The block shows the
				// sender's (UserId) company details, and the reply form is hidden.
				if(dv[0]["ForUserId"].ToString()==this.Session["FrontUserId"].ToString()&&dv[0]["ReplyMessageId"].ToString()=="0")
				{
					sqlstr2="select HR_CompanyInfor.*,(HR_CompanyUser.Template) as Template,(HR_CompanyUser.UserName) as UserName,(select name from HR_AreaInfor where HR_AreaInfor.Id=HR_CompanyInfor.CountryID) as CountryName, (select name from HR_AreaInfor where HR_AreaInfor.Id=HR_CompanyInfor.ProvinceID) as ProvinceName,(select name from HR_AreaInfor where HR_AreaInfor.Id=HR_CompanyInfor.CityID) as CityName,(select name from HR_AreaInfor where HR_AreaInfor.Id=HR_CompanyInfor.TownID) as TownName  from HR_CompanyInfor,HR_CompanyUser where HR_CompanyUser.userId=HR_CompanyInfor.userId and HR_CompanyUser.userId="+dv[0]["UserId"].ToString();
					dv2=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sqlstr2,"HR_CompanyInfor");
					if(dv2.Count>0)
					{
						this.HyperLink1.Text=dv2[0]["CompanyName"].ToString();
						if (TwoConfirm == "1")
						{
						    // When TwoConfirm is "1" the link is an absolute http address built
						    // from UserName plus TwoBack; otherwise it is the app-relative path
						    // "~/" plus UserName plus HRhtml.
						    this.HyperLink1.NavigateUrl = "http://" + dv2[0]["UserName"].ToString()+TwoBack;
						}
						else
						{
						    this.HyperLink1.NavigateUrl = "~/" + dv2[0]["UserName"].ToString()+HRhtml;
						}
						this.Label3.Text=dv2[0]["RealName"].ToString();
						this.Label4.Text=dv2[0]["Department"].ToString();
						// Country, province, city and address are joined with single spaces; an
						// empty part leaves a double space.
						this.Label5.Text=dv2[0]["CountryName"].ToString()+" "+dv2[0]["ProvinceName"].ToString()+" "+dv2[0]["CityName"].ToString()+" "+dv2[0]["Address"].ToString();
						this.Label6.Text=dv2[0]["tel"].ToString();
						this.Label7.Text=dv2[0]["fax"].ToString();
						this.Label10.Text=dv2[0]["Email"].ToString();
					}
					this.SystemPanel1.Visible=false;
				}
				else if(dv[0]["ForUserId"].ToString()!=""&&dv[0]["ForUserId"].ToString()!="0")
				{
					sqlstr2="select HR_CompanyInfor.*,(HR_CompanyUser.Template) as Template,(HR_CompanyUser.UserName) as UserName,(select name from HR_AreaInfor where HR_AreaInfor.Id=HR_CompanyInfor.CountryID) as CountryName, (select name from HR_AreaInfor where HR_AreaInfor.Id=HR_CompanyInfor.ProvinceID) as ProvinceName,(select name from HR_AreaInfor where HR_AreaInfor.Id=HR_CompanyInfor.CityID) as CityName,(select name from HR_AreaInfor where HR_AreaInfor.Id=HR_CompanyInfor.TownID) as TownName  from HR_CompanyInfor,HR_CompanyUser where HR_CompanyUser.userId=HR_CompanyInfor.userId and HR_CompanyUser.userId="+dv[0]["ForUserId"].ToString();
					dv2=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sqlstr2,"HR_CompanyInfor");
					if(dv2.Count>0)
					{
						this.HyperLink1.Text=dv2[0]["CompanyName"].ToString();
						if (TwoConfirm == "1")
						{
						    this.HyperLink1.NavigateUrl = "http://" + dv2[0]["UserName"].ToString()+TwoBack;
						}
						else
						{
						    this.HyperLink1.NavigateUrl = "~/" + dv2[0]["UserName"].ToString()+HRhtml;
						}
						this.Label3.Text=dv2[0]["RealName"].ToString();
						this.Label4.Text=dv2[0]["Department"].ToString();
						this.Label5.Text=dv2[0]["CountryName"].ToString()+" "+dv2[0]["ProvinceName"].ToString()+" "+dv2[0]["CityName"].ToString()+" "+dv2[0]["Address"].ToString();
						this.Label6.Text=dv2[0]["tel"].ToString();
						this.Label7.Text=dv2[0]["fax"].ToString();
						this.Label10.Text=dv2[0]["Email"].ToString();
						this.HyperLink3.Text=dv2[0]["RealName"].ToString();
                        this.BaseLabel5.Text = dv2[0]["RealName"].ToString();
						this.HyperLink3.NavigateUrl="~/Contact/"+dv2[0]["UserName"].ToString() +HRhtml;
					}
				}
				else
				{
					this.HyperLink1.Text=dv[0]["ForCompanyName"].ToString();
					this.HyperLink1.NavigateUrl=dv[0]["WebSite"].ToString();
					this.Label3.Text=dv[0]["RealName"].ToString();
					this.Label6.Text=dv[0]["tel"].ToString();
					this.Label7.Text=dv[0]["fax"].ToString();
					this.Label10.Text=dv[0]["Email"].ToString();
					this.SystemPanel1.Visible=false;
				}
				if(dv2 != null)
				{
					dv2.Dispose();
				}
			
			}
			if(dv != null)
			{
				dv.Dispose();
			}

	
		}

	}
}
