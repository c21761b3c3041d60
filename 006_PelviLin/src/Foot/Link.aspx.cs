/*
 * Lists site menu entries and checked partner links, and accepts new link submissions. On the
 * first request GridDataBind fills Literal1 with menu rows from HR_AboutUs. It then binds checked
 * text links (FriendType=1) to Repeater1 and checked logo links (FriendType=2) to Repeater2,
 * writing table cells five to a row into each item's literal; every stored URL passes through
 * LinkHref first. On postback, SaveButton1_Click hands the form values to a stored procedure,
 * alerts the result and reloads the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Quatalin.SystemManage.SqlHelper;
using Quatalin.SystemManage.Controls;
using JalneMex.Web.UI.WebControls.EzButton;
using JalneMex.Web.UI.WebControls.EzCheckBox;
using JalneMex.Web.UI.WebControls.EzDropDownList;
using JalneMex.Web.UI.WebControls.EzLabel;
using JalneMex.Web.UI.WebControls.EzListBox;
using JalneMex.Web.UI.WebControls.EzRadioButton;
using JalneMex.Web.UI.WebControls.EzTextBox;
using PelviLin.PririVik_Base;

namespace PelviLin.Foot
{
	/// <summary>
	/// Link 的摘要说明。
	/// </summary>
	public class Link : FrontPage
	{
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Literal Literal1;
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected System.Web.UI.WebControls.Repeater Repeater2;
		protected SaveButton SaveButton1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.TextBox TextBox4;

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
	
		}
		#endregion

		/// <summary>
		/// Appends to the current Text of Literal1 and of each item literal, so a second call in
		/// the same request would repeat all the markup; Page_Load calls it only on the first
		/// request.
		/// </summary>
		private void GridDataBind()
		{
			string sql="";
			sql="select ID,Name  from HR_AboutUs   order by ClassSort ";
			System.Data.DataView myView1=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_AboutUs");
			int i=0;
			string LinkUrl="";
			for (i=0; i<myView1.Count; i++)
			{
				Literal1.Text=Literal1.Text+ "  <tr><td height='33' background='images/leftmenubg.gif'><table width='100%' border='0' cellspacing='0' cellpadding='0'><tr><td width='17%'>&nbsp;</td> <td width='83%'>";
					
				// The entry named 友情链接 points back to this page; every other entry links to a
				// static page built from its ID and the inherited HRhtml suffix, so ID 3 gives
				// /Foot/Foot3 followed by HRhtml.
				if( myView1[i]["Name"].ToString()=="友情链接")
                  {
					LinkUrl="Link.aspx";
                  }
				else
				  {
				    LinkUrl="/Foot/Foot"+myView1[i]["ID"].ToString()+HRhtml;
				  }
				string tt=Literal1.Text;
				// The URL is attribute-encoded and the display name HTML-encoded before being
				// appended.
				Literal1.Text=tt+"<a href='" + HttpUtility.HtmlAttributeEncode(LinkUrl) + "'  class='a01' >"+HttpUtility.HtmlEncode(myView1[i]["Name"].ToString())+"</a></td></tr></table></td></tr>";
			}
			
			//文字链接
			sql="select * from HR_FriendUrl where FriendType=1 and FriendClass=1 and IsChecked=1";
		    myView1=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_FriendUrl");
			Repeater1.DataSource = myView1;
			Repeater1.DataBind();
			
			i=0;
			for (i=0; i<myView1.Count; i++)
			{
				// Repeater1 was bound to this same view, so item i matches row i; FindControl
				// picks up the Literal2 in that item's template.
				Literal  li=(Literal)Repeater1.Items[i].FindControl("Literal2");
			  
				// With 7 rows, i=0 opens a table row, i=4 closes it because i+1 is 5, i=5 opens
				// another, and i=6 closes it because i+1 equals Count, so the last row may hold
				// fewer than five cells.
				if(i%5==0)
				 {
				   li.Text=li.Text+"<tr> ";
				 }
				li.Text=li.Text+"<td width='116' bgcolor='#FFFFFF'><a href='"+LinkHref(myView1[i]["FriendUrl"].ToString())+"' target='_blank'  class='a04'>"+HttpUtility.HtmlEncode(myView1[i]["FriendName"].ToString())+"</a></td>";
				
				if(((i+1) % 5==0)|| (i+1)== myView1.Count)
				 {
				   li.Text=li.Text+" </tr>";
				 }
			  
			}
              
            //LOGO链接
			sql="select * from HR_FriendUrl where FriendType=2 and FriendClass=1 and IsChecked=1";
          myView1=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_FriendUrl");
			Repeater2.DataSource = myView1;
			Repeater2.DataBind();
							
			i=0;
			for (i=0; i<myView1.Count; i++)
			{
				// Same five-per-row layout as the text links, written into each Repeater2 item's
				// Literal3.
				Literal  li=(Literal)Repeater2.Items[i].FindControl("Literal3");
			  
				if(i%5==0)
				 {
				   li.Text=li.Text+"<tr> ";
				 }
				// Both the link target and the image source pass through LinkHref; the name
				// becomes the attribute-encoded alt text.
				li.Text=li.Text+"<td width='116' bgcolor='#FFFFFF'><a href='"+LinkHref(myView1[i]["FriendUrl"].ToString())+"' target='_blank'><IMG height='31' src='"+LinkHref(myView1[i]["ImageURL"].ToString())+"' width='88' border=0 alt='"+HttpUtility.HtmlAttributeEncode(myView1[i]["FriendName"].ToString())+"'></a></td>";
				
				if(((i+1) % 5==0)|| (i+1)== myView1.Count)
				 {
				   li.Text=li.Text+" </tr>";
				 }
			  
			}            
			if (myView1 != null) { myView1.Dispose(); }
		}

		/// <summary>
		/// Returns the URL attribute-encoded, or "#" when it names a scheme other than http or
		/// https; a null URL becomes an empty string.
		/// </summary>
		private static string LinkHref(string url)
		{
			string value = url ?? "";
			int colon = value.IndexOf(':');
			int pathStart = value.IndexOfAny(new char[] { '/', '?', '#' });
			// A colon counts as a scheme separator only before any '/', '?' or '#', so "/x:y" and
			// "page?a=b:c" count as relative and are kept as they are.
			if (colon >= 0 && (pathStart < 0 || colon < pathStart))
			{
				System.Text.StringBuilder scheme = new System.Text.StringBuilder();
				for (int k = 0; k < colon; k++)
				{
					if (value[k] > ' ')
					{
						scheme.Append(char.ToLowerInvariant(value[k]));
					}
				}
				string s = scheme.ToString();
				if (s != "http" && s != "https")
				{
					return "#";
				}
			}
			return HttpUtility.HtmlAttributeEncode(value);
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
		// 在此处放置用户代码以初始化页面
			SaveButton1.Attributes["onclick"]="javascript:return SaveCheck();";

			if(!Page.IsPostBack)
			{
			
			   GridDataBind();

			}  
		}
		
		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
		 
			string[][] sqlString2 = new string[6][];
			
			// The new key is the current largest FriendId plus one, so a largest value of 41 gives
			// 42.
			int maxid=DataSqlHelper.Instance.GetMaxNo("FriendId","HR_FriendUrl")+1;
			
			sqlString2[0] = new string[2];
			sqlString2[0][0] = "FriendId";
			sqlString2[0][1] = maxid.ToString();

			sqlString2[1] = new string[2];
			sqlString2[1][0] = "FriendName";
			sqlString2[1][1] = TextBox1.Text.Trim();


			sqlString2[2] = new string[2];
			sqlString2[2][0] = "ImageURL";
			sqlString2[2][1] = TextBox2.Text.Trim();


			sqlString2[3] = new string[2];
			sqlString2[3][0] = "FriendUrl";
			sqlString2[3][1] = TextBox3.Text.Trim();

						
			sqlString2[4] = new string[2];
			sqlString2[4][0] = "FriendType";
			// The selected radio value becomes FriendType, the same column the page's two lists
			// split on: 1 for text links, 2 for logos.
			sqlString2[4][1] = BaseRadioButtonGroup1.ControlText.ToString();

			
			
			sqlString2[5] = new string[2];
			sqlString2[5][0] = "remark";
			sqlString2[5][1] = TextBox4.Text.Trim();


			// A return of -1 counts as failure; every other value is treated as success.
			Int32 e1 = ExecuteProcedure("dbo.PririVik_FriendUrl_Add", sqlString2);
			
			if(e1==-1)
			{
	            // Assigning location.href to itself reloads the page with a GET, so GridDataBind
	            // runs again and lists the current links.
	            ClientScript.RegisterStartupScript(GetType(), "", " <script>alert('提交失败');window.location.href=window.location.href </script>");
			}
			else
			{
	            // New entries are reported as awaiting review; the lists show only rows with
	            // IsChecked=1.
	            ClientScript.RegisterStartupScript(GetType(), "", " <script>alert('提交成功,等待审核');window.location.href=window.location.href </script>");
			}
		}

		
	}
}
