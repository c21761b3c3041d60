/*
 * Records a quotation that the signed-in member sends for one ware named by the WareId query
 * value. Page_Load gates access: without WareId the request moves to the buy listing, a visitor
 * without a session moves to signin, and when the operator setting "Quotation" is "0" only member
 * type "2" may stay. On first load, SelectData fills SystemPanel1 with the member's own company
 * row and shows the ware link. SaveButton1_Click then writes back the edited company fields,
 * inserts an HR_Message row through SystemPanel2 with type "2" linking member and ware owner, and
 * may send a ware mail. When Session["returnpage"] is set, the browser is then sent there.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalneMex.Web.UI.WebControls;
using Quatalin.SystemManage.SqlHelper;
using System.Text;
using PelviLin.PririVik_Base;

namespace PelviLin.message
{
	/// <summary>
	/// quotation 的摘要说明。
	/// </summary>
	public class Quotation : PelviLin.PririVik_Base.FrontPage
	{
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox8;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel7;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel6;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel8;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel9;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel5;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.MuliteTextBox MuliteTextBox1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		/// <summary>
		/// This is reset to 0 for each request's page instance, so the click handler parses it
		/// again from the query string.
		/// </summary>
		protected int WareId=0;


		protected void Page_Load(object sender, System.EventArgs e)
		{
			string sqlvip="";
			// Only the first row of HR_OperateInfor is read. With no rows, sqlvip stays empty and
			// the VIP check never triggers.
			DataView dv=DataSqlHelper.Instance.ExecuteDataView("Select * from HR_OperateInfor","HR_OperateInfor");
			if(dv.Count>0)
			{
				sqlvip=dv[0]["Quotation"].ToString();			
			}

			if(this.ContactKey(Request.QueryString.AllKeys,"WareId"))
			{
				if(Session["FrontUserId"]==null)
				{
					Server.Transfer(signin);

				}
				else
				{
					// The gate runs on postbacks too, so the save handler is also blocked for a
					// non-VIP member while the setting is "0".
					if(sqlvip=="0"&&Session["FrontMemberType"].ToString()!="2")
					{
						PelviLin.HRb2b_Base.NavigateManage.Instance.RedirectionT("Vip",Response);
					}
					
				
					if(!Page.IsPostBack)
					{
						WareId=int.Parse(Request.QueryString["WareId"].ToString());
						// The primary keys are declared before any Retrieve or save: UserId for
						// the company panel and MessageID for the message panel.
						this.SystemPanel1.CreatePrimaryKeys(new string[] {"UserId"});
						this.SystemPanel2.CreatePrimaryKeys(new string[] {"MessageID"});
						this.SelectData(this.WareId);
				
					}
				}
			}
			else
			{
				Server.Transfer("/Buy/Buy" + this.HRhtml);
			}

			if(dv!=null)
			{
				dv.Dispose();
			}


		}

		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
			// Both panels are screened through PromiteSql. If either one reports a hit, the same
			// warning is shown and nothing is saved.
			if(SystemControls.SqlHelper.CommonService.Instance.PromiteSql(SystemPanel2))
			{
				this.RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
			}
			else if(SystemControls.SqlHelper.CommonService.Instance.PromiteSql(SystemPanel1))
			{
				this.RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
			}
			else
			{
				DataRow dr=JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel1);
				DataRow OldDr=JalneMex.Web.Service.WebDataService.CreateOldDr(this.SystemPanel1);
				// The three phone boxes are joined with "-", so "010", "1234", "5678" is stored as
				// "010-1234-5678", the form SelectData splits again.
				dr["Tel"]=this.BaseTextBox3.Text + "-" + this.BaseTextBox4.Text + "-" + this.BaseTextBox5.Text;
				SystemPanel1.UpdateDataNoCheck(dr,OldDr);
				WareId=int.Parse(Request.QueryString["WareId"].ToString());
				DataRow dr1=JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel2);

				DataView dv=new DataView();
				string sql="select HR_WareInfor.* ,(Select Name from HR_WareClass where HR_WareClass.WareClassId=HR_WareInfor.BigId) as BigName,(Select Name from HR_WareClass where HR_WareClass.WareClassId=HR_WareInfor.MediumId) as MediumName,(Select Name from HR_WareClass where HR_WareClass.WareClassId=HR_WareInfor.SmallId) as SmallName,(select TrustLevel from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId ) as TrustLevel,(Select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_WareInfor.UserId) as CompanyName ,(Select Template from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as Template,(Select MemberType from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as MemberType from HR_WareInfor where HR_WareInfor.WareId=" + WareId.ToString()+ " order by HR_WareInfor.UpdateDate Desc";
				dv=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_WareInfor");
				// The new id is the current maximum MessageID plus one, read just before the save.
				int Mid=DataSqlHelper.Instance.GetMaxNo("MessageID",SystemPanel2.TableName) + 1;
				// UserID is set to the ware owner from the ware row, and ForUserId/ForUserName to
				// the sender; ObjectId ties the message to the ware.
				dr1["UserID"]=dv[0]["UserId"].ToString();
				dr1["MessageID"]=Mid;
				dr1["ForUserId"]=Session["FrontUserId"].ToString();
				dr1["ForUserName"]=UserName;
				dr1["MessageType"]="2";//报价信息
				dr1["ObjectId"]=dv[0]["WareId"].ToString();
				dr1["CompanyName"]=dv[0]["CompanyName"].ToString();
				dr1["ForCompanyName"]=CompanyName;
				SystemPanel2.SaveDataUseMaxNo(dr1,"MessageID");
				
                // dv is reused for the mail settings. Only a first row with WareSend equal to "1"
                // triggers the ware mail.
                dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_MailInfor", "HR_MailInfor");
                if (dv.Count > 0 && dv[0]["WareSend"].ToString() == "1")
                {
                    SendMail.Instance.SendWareMail(WareId);
                }

				if(dv!=null)
				{
					dv.Dispose();
				}
				
				
				
				// The return page is cleared before it is used, so the alert and redirect happen
				// only once per stored value.
				if(Session["returnpage"]!=null&&Session["returnpage"].ToString()!="")
				{
					string returnpage=Session["returnpage"].ToString();
					Session["returnpage"]=null;
					StringBuilder str=new StringBuilder();
					string ss="发送成功!";
					str.Append("<script language='javascript'>");
					str.Append("alert('" + ss + "');");
					str.Append("top.location.href='" + JsStringEncode(returnpage) + "';");
					str.Append("</script>");
					Response.Write(str.ToString());
				}



			}
		}

		private static string JsStringEncode(string value)
		{
			StringBuilder sb=new StringBuilder();
			foreach(char c in value)
			{
				if(c=='\\'||c=='\''||c=='"'||c=='<'||c=='>'||c=='&'||c<' '||c=='\u2028'||c=='\u2029')
				{
					sb.Append("\\u" + ((int)c).ToString("x4"));
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// The company row is loaded only when the ware exists; a missing ware leaves the form and
		/// link empty.
		/// </summary>
		private void SelectData(int id)
		{
			DataView dv=null;
			string sql="select HR_WareInfor.* ,(Select Name from HR_WareClass where HR_WareClass.WareClassId=HR_WareInfor.BigId) as BigName,(Select RealName from HR_CompanyInfor where HR_CompanyInfor.UserID=HR_WareInfor.UserID) as RealName ,(Select Name from HR_WareClass where HR_WareClass.WareClassId=HR_WareInfor.BigId) as BigName,(Select Name from HR_WareClass where HR_WareClass.WareClassId=HR_WareInfor.MediumId) as MediumName,(Select Name from HR_WareClass where HR_WareClass.WareClassId=HR_WareInfor.SmallId) as SmallName,(select TrustLevel from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId ) as TrustLevel,(Select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_WareInfor.UserId) as CompanyName ,(Select Template from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as Template,(Select MemberType from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as MemberType from HR_WareInfor where HR_WareInfor.WareId=" + id.ToString()+ " order by HR_WareInfor.UpdateDate Desc";
			dv=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_WareInfor");
			if(dv.Count>0)
			{
				DataView dv1=DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyInfor where userId=" + Session["FrontUserId"].ToString(),"HR_CompanyInfor");	
				this.SystemPanel1.Dt=dv1.Table;
				SystemPanel1.Retrieve();
				// The stored phone fills the three boxes only when it splits into exactly three
				// parts. "010-1234" leaves them unchanged.
				string[] telephone=dv1[0]["Tel"].ToString().Split('-');
				int i=0;
				// The title is HTML-encoded for display, while the link is built from the numeric
				// WareId plus the HRhtml suffix.
				HyperLink1.Text=HttpUtility.HtmlEncode(dv[0]["WareTitle"].ToString());
				HyperLink1.NavigateUrl= "/BuyDetail/" + dv[0]["WareId"].ToString() + HRhtml;
				if(telephone.Length==3)
				{
					for(i=0;i<telephone.Length;i++)
					{
					
						this.BaseTextBox3.Text=telephone[0];
						this.BaseTextBox4.Text=telephone[1];
						this.BaseTextBox5.Text=telephone[2];
					}
				}
			}

			if(dv!=null)
			{
				dv.Dispose();
			}

		}

		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel2;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
	}
}
