/*
 * Builds one block per child class of NewsClassID, taking up to SelectClassRow of them in
 * ClassSort order. Each block holds a link to the class list page, the class name, and the newest
 * image news from that class's subtree. That headline shows as a picture, a linked title and a
 * 50-character excerpt. Below it sits a list of up to SelectRow further titles. As in the other
 * news controls, class ids are gathered recursively by GetChildS and the link suffix comes from
 * HR_OperateInfor.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;


namespace PelviLin.news 
{

	public class AutoImageNewsControl : System.Web.UI.UserControl
	{

		string _DateVisible;
		string _NewsClassID;
		string _SelectClassRow;
		int _SelectLength;
		string _SelectRow;
		protected Repeater Repeater1;

		/// <summary>
		/// Failed parses give "0", so unset counts yield "top 0" and an unset class id yields
		/// ParentID 0.
		/// </summary>
		private static string ToSqlInt(string value)
		{
			int number;
			int.TryParse(value,out number);
			return number.ToString();
		}

		/// <summary>
		/// Depth-first collection of the class id and all descendants. For example, class 8 with
		/// child 10, which has child 14, gives "8","10","14".
		/// </summary>
		private void GetChildS(string parentId,System.Collections.ArrayList childList)
		{
			if(childList==null)
				childList=new System.Collections.ArrayList();
			if(childList.Count==0)
				childList.Add(parentId.ToString());

			string myStrSql="select * from HR_NewsClass where ParentID="+parentId.ToString();
			System.Data.DataView myDataView=DataSqlHelper.Instance.ExecuteDataView(myStrSql,"HR_NewsClass");
			for(int j=0;j<myDataView.Count;j++)
			{
				childList.Add(myDataView[j]["Id"].ToString());

				myStrSql="select * from HR_NewsClass where ParentID="+myDataView[j]["Id"].ToString();
				if(DataSqlHelper.Instance.ExecuteDataView(myStrSql,"HR_NewsClass").Count>0)
					GetChildS(myDataView[j]["Id"].ToString(),childList);
			}
		}



		private void GridDataBind()
		{
			string mystrSQL;
			System.Collections.ArrayList child=new System.Collections.ArrayList();
			string mystrSQL2="";

			int j=0;
			int i=0;
			string mystrTemp="";
			string mystrTemp2="";



			mystrSQL="select top "+ToSqlInt(_SelectClassRow)+"  * from HR_NewsClass where ParentID ="+ToSqlInt(_NewsClassID)+" order by ClassSort " ;
			DataView myDataView4=DataSqlHelper.Instance.ExecuteDataView(mystrSQL,"HR_NewsClass");
			Repeater1.DataSource=myDataView4;
			Repeater1.DataBind();



			mystrSQL="select CreateHtml From HR_OperateInfor";
			System.Data.DataView dv=DataSqlHelper.Instance.ExecuteDataView(mystrSQL,"HR_OperateInfor");
			string hou="";
			if(dv.Count>0 )
			{
				if(dv[0]["CreateHtml"].ToString()=="1" )
				{
					hou=".html";
				}
				else
				{
					hou=".aspx";
				}
			}

			DataView myDataView=null;
			// Repeater item i was bound from row i of myDataView4, so both are indexed together.
			for(i=0;i<myDataView4.Count;i++)
			{

				Literal Literal3=(Literal)Repeater1.Items[i].FindControl("Literal3");
				Literal Literal4=(Literal)Repeater1.Items[i].FindControl("Literal4");
				Literal Literal5=(Literal)Repeater1.Items[i].FindControl("Literal5");
				Literal Literal1=(Literal)Repeater1.Items[i].FindControl("Literal1");
				Literal Literal2=(Literal)Repeater1.Items[i].FindControl("Literal2");

				// For example, class Id 8 with CreateHtml "1" gives "/NewsList/8.html"; the link
				// text is fixed.
				mystrTemp="/NewsList/"+myDataView4[i]["Id"].ToString()+hou;
				Literal1.Text="<a href='"+mystrTemp+"'"+" target='_blank' >更多</a>";
				Literal2.Text =HttpUtility.HtmlEncode(myDataView4[i]["Name"].ToString ());

				mystrSQL2="";

				// A fresh list is needed per class, because GetChildS adds the root id only when
				// the list is empty.
				child=new System.Collections.ArrayList();
				GetChildS(myDataView4[i]["Id"].ToString(),child);

				for(j=0;j<child.Count;j++)
				{
					if(j==0)
						mystrSQL2=child[j].ToString();
					else
						mystrSQL2+=","+child[j].ToString();
				}
				// The headline is the newest NewsKind 2 item in states 3 or 4 from anywhere in the
				// class subtree.
				mystrSQL="select top 1  NewsId,NewsTitle,Content,NewsImageName,substring(CONVERT(varchar(12) , BeginDate, 110 ),1,5) as date2 from HR_NewsInfor where NewsClassId in ("+mystrSQL2+")  and  State in(3,4)  and NewsKind=2 order by BeginDate desc";
				myDataView=DataSqlHelper.Instance.ExecuteDataView(mystrSQL,"HR_NewsInfor");
				if(myDataView.Count>0)
				{

					if(myDataView[0]["NewsImageName"].ToString ()!="")
					{
						Literal3.Text="<a href='"+"/News/"+myDataView[0]["NewsId"].ToString()+hou+"' target='_blank'><image border=0 src='/UploadFiles/News/"+HttpUtility.HtmlAttributeEncode(myDataView[0]["NewsImageName"].ToString ())+"' width=80 height=80></a>";

					}
					else
					{
						Literal3.Text="<a href='"+"/News/"+myDataView[0]["NewsId"].ToString()+hou+"' target='_blank'><image src='/images/nopic3.gif' width=80 height=80 border=0></a>";
					}
					Literal4.Text="<a href='"+myDataView[0]["NewsId"].ToString()+hou+"' target='_blank' >"+HttpUtility.HtmlEncode(myDataView[0]["NewsTitle"].ToString())+"</a>";

					// The content has its HTML removed by NoHTML, is shortened by GetSubString to
					// 50 and is then followed by "....".
					Literal5.Text=HttpUtility.HtmlEncode(SystemControls.SqlHelper.CommonService.Instance.GetSubString(PelviLin.PririVik_Base.FrontPage.NoHTML(myDataView[0]["Content"].ToString ()),50))+"....";
					// The list query excludes the headline's NewsId. Unlike the headline query, it
					// has no NewsKind filter.
					mystrSQL="select top "+ToSqlInt(_SelectRow)+"  NewsId,NewsTitle from HR_NewsInfor where NewsClassId in ("+mystrSQL2+")  and  State in(3,4)  and NewsId <>"+myDataView[0]["NewsId"].ToString()+" order by BeginDate desc";
					myDataView=DataSqlHelper.Instance.ExecuteDataView(mystrSQL,"HR_NewsInfor");
				}
				else
				{
					// With no headline, Literal3 to Literal5 keep their template text, and the
					// list takes the newest SelectRow items in the subtree.
					mystrSQL="select top "+ToSqlInt(_SelectRow)+"  NewsId,NewsTitle from HR_NewsInfor where NewsClassId in ("+mystrSQL2+")  and  State in(3,4)   order by BeginDate desc";
					myDataView=DataSqlHelper.Instance.ExecuteDataView(mystrSQL,"HR_NewsInfor");
				}
				Literal Literal6=(Literal)Repeater1.Items[i].FindControl("Literal6");
				Literal6.Text="";
				// Appends one li element per row. For example, rows 12 and 15 with ".aspx" give
				// items linking "12.aspx" and "15.aspx", whose titles are shortened by
				// GetSubString to SelectLength.
				for(j=0;j<myDataView.Count;j++)
				{
					Literal6.Text=Literal6.Text+"  <li>";
					mystrTemp2=myDataView[j]["NewsId"].ToString()+hou;
					mystrTemp=Literal6.Text;
					Literal6.Text=mystrTemp+"• <a href='"+mystrTemp2+"'"+" target='_blank' >"+HttpUtility.HtmlEncode(SystemControls.SqlHelper.CommonService.Instance.GetSubString(myDataView[j]["NewsTitle"].ToString (),SelectLength))+"</a></li>";
				}

			}

			if(myDataView4!=null)
			{
				myDataView4.Dispose();
			}
			if(myDataView!=null)
			{
				myDataView.Dispose();
			}


		}

		protected void Page_Load(object sender, System.EventArgs e)
		{			
			if(!this.Page.IsPostBack)
			{
				GridDataBind();
			}
		}

		public string DateVisible {
			get
			{
				return _DateVisible ;
			}
			set
			{
				_DateVisible =value;
			}
		}
		public string NewsClassID {
			get
			{
				return _NewsClassID ;
			}
			set
			{
				_NewsClassID =value;
			}
		}
		public string SelectClassRow {
			get
			{
				return _SelectClassRow ;
			}
			set
			{
				_SelectClassRow =value;
			}
		}

		 public int SelectLength {
			get
			{
				return _SelectLength ;
			}
			set
			{
				_SelectLength =value;
			}
		}


		public string SelectRow {
			get
			{
				return _SelectRow ;
			}
			set
			{
				_SelectRow =value;
			}
		}

	}
}
