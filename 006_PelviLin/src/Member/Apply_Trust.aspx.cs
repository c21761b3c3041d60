/*
 * Lets a logged-in member apply for a member-type change by editing their company record. On the
 * first request it loads the company row for Session["FrontUserId"] into SystemPanel1 and splits
 * the stored telephone into three text boxes. On save it rejects input that PromiteSql flags, then
 * joins the phone parts back together. It resets the member's MemberType to 0 inside a transaction
 * and afterwards writes the edited company row. Finally it either sends the top frame to
 * Session["returnpage"] or shows a message box.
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
using JalneMex.Web.UI.WebControls.EzPanel;

namespace PelviLin.Member
{
	/// <summary>
	/// Apply_Trust 的摘要说明。
	/// </summary>
	public class Apply_Trust : PelviLin.PririVik_Base.MemberPage
	{
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox8;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The button posts back only when the client-side SaveCheck returns true; that
			// function comes from the CheckFunction.js script registered on the next line.
			SaveButton1.Attributes["onclick"] ="javascript:return SaveCheck();";
			RegisterCheckScript(SystemPanel1,"Apply_Trust","../Js/CheckFunction.js");
			// The query runs on every request, postbacks included, but its rows are used only on
			// the first load.
			DataView dv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyInfor where userId="+Session["FrontUserId"].ToString(),"HR_CompanyInfor");

		  if(!Page.IsPostBack)
		  {
			  // Setting the key to UserId lets the panel find the same row again when
			  // UpdateDataNoCheck saves newDr against oldDr.
			  this.SystemPanel1.CreatePrimaryKeys(new string[]{"UserId"});
			  this.SystemPanel1.Dt=dv.Table;
			  this.SystemPanel1.Retrieve();
			  // Example: "0571-8888-1234" splits into "0571", "8888" and "1234". A value with more
			  // or fewer dashes leaves the three boxes as the markup set them.
			  string str=dv[0]["Tel"].ToString();
			  string[] Tel_str;
			  Tel_str=str.Split('-');
			  int i=0;
			  if(Tel_str.Length==3)
			  {
				  for(i=0;i<Tel_str.Length;i++)
				  {
					  this.BaseTextBox4.Text=Tel_str[0];
					  this.BaseTextBox5.Text=Tel_str[1];
					  this.BaseTextBox6.Text=Tel_str[2];
				  }
			  }
		  }
		  // Disposal happens after both the panel binding and the phone split have read from dv.
		  if(dv!=null)
		  {
		      dv.Dispose();
		  }
		}


		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
			if(CommonService.Instance.PromiteSql(SystemPanel1))
			{
				RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
			}
			else
			{
				// newDr carries the edited panel values and oldDr the values originally loaded;
				// UpdateDataNoCheck uses the pair to save the change.
				DataRow newDr=WebDataService.CreateNewDr(SystemPanel1);
				DataRow oldDr=WebDataService.CreateOldDr(SystemPanel1);		
				// Example: boxes "0571", "8888" and "1234" give "0571-8888-1234", while three
				// empty boxes give "--".
				newDr["Tel"]=this.BaseTextBox4.Text+"-"+this.BaseTextBox5.Text+"-"+this.BaseTextBox6.Text;

				// Members whose type is already 2 or 0 are left unchanged; any other type is reset
				// to 0.
				string strsql="update HR_CompanyUser set MemberType=0 where UserId="+Session["FrontUserId"].ToString()+" and MemberType not in(2,0)";
			Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.BeginTransaction();
				try
				{
					Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strsql);
					Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.CommitTransaction();
				}
				catch(Exception ee)
				{
					// On failure the transaction is rolled back, the exception text is shown, and
					// the method returns before the company row is updated.
					Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.RollBackTransaction();
					RegisterMessageBox(ee.ToString());
					return;
				}
				// The company row is written only after the type update has committed, and outside
				// that transaction.
				SystemPanel1.UpdateDataNoCheck(newDr,oldDr);

				if (Session["returnpage"] != null)
				{
					string url = Session["returnpage"].ToString();
					// The session entry is cleared so that a later save does not redirect again.
					Session["returnpage"] = null;
					string message = "申请成功，等待后台审核!";
					// The script is written straight into the response, and setting top.location
					// replaces the whole frameset with the stored page.
					Response.Write("<script language='javascript'>");
					Response.Write("alert('" + message + "');");
					Response.Write("top.location.href='" + url + "';");
					Response.Write("</script>");
				}
				else
				{
					RegisterMessageBox("申请成功，等待后台审核");
				}
			}


		}

	}
}
