/*
 * Lets a signed-in member keep a list of friend links. The grid shows that member's HR_FriendUrl
 * rows newest first, and the save button adds a row built from the panel's fields. Grid commands
 * edit or delete a row by its FriendId. Each of these paths ends by rebinding the grid so it shows
 * the current rows.
 */
using System;
using System.Data;  //使用Table
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace PelviLin.Member
{
	public class Add_FriendUrl : PelviLin.PririVik_Base.MemberPage
	{
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
		protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
	
		private void GridDataBind()
		{	
		    // The member id from the session is placed in the SQL as a bare number, and the rows
		    // are ordered newest first by CreateDate.
		    string sql="select * from  HR_FriendUrl where userid="+Session["FrontUserId"].ToString()+"  order by CreateDate desc ";
			DataView dv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql,"HR_FriendUrl");
			EzBaseDataGrid1.DataSource=dv;
			EzBaseDataGrid1.DataBind();
            if(dv!=null)
            {
                dv.Dispose();
            }
		}
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
			    // The key column and the first binding are set only on the first request;
			    // postbacks skip both.
			    SystemPanel1.CreatePrimaryKeys(new string[]{"FriendId"});
				GridDataBind();
			}
		}

		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
		
    		// When the panel check returns true, a message is shown and nothing is saved.
    		if(SystemControls.SqlHelper.CommonService.Instance.PromiteSql(this.SystemPanel1))
			{
				RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
				return ;
			}			
			DataRow dr=JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
		    // The new key is one more than the table's current maximum, so a maximum of 12 gives
		    // 13.
		    int FriendId=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.GetMaxNo("FriendId",SystemPanel1.TableName)+1;
	  	    dr["FriendId"]=FriendId;
            // Ties the new row to the signed-in member so that GridDataBind shows it.
            dr["UserId"]=this.Session["FrontUserId"].ToString(); 
	        SystemPanel1.SaveDataUseMaxNo(dr,"FriendId");
			GridDataBind();
	  	    // The input boxes are cleared after saving so the same link is not saved twice on the
	  	    // next click.
	  	    this.BaseTextBox3.Text="";
	  	    this.BaseTextBox4.Text="";
		}

		protected void EzBaseDataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
		    	// The first grid cell must hold the FriendId as text; int.Parse throws if it holds
		    	// anything else.
		    	int FriendId=int.Parse(e.Item.Cells[0].Text);
				string sql="";
				int index=e.Item.ItemIndex;
			    if(e.CommandName=="UpdateR")
				{
					
					TextBox t1=(TextBox) this.EzBaseDataGrid1.Items[index].FindControl("TextBox1");
					TextBox t2=(TextBox) this.EzBaseDataGrid1.Items[index].FindControl("TextBox2");
					// The edited values are trimmed and their single quotes doubled before being
					// placed in the SQL.
					sql="update HR_FriendUrl set FriendName='"+t1.Text.Trim().Replace("'","''")+"', " +
						" FriendUrl='"+t2.Text.Trim().Replace("'","''")+"'   "+
						" where FriendId="+FriendId.ToString();
					Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(sql);	
				}
                if(e.CommandName=="DeleteR")
				{
					sql="Delete from  HR_FriendUrl  where FriendId="+FriendId.ToString();
					Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(sql);	
				}
			// The grid is rebound after any command, including one that is neither UpdateR nor
			// DeleteR.
			GridDataBind();
		}
	}
}
