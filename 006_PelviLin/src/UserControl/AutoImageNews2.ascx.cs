/*
 * Shows image news (NewsKind 2) from one news class and all its descendant classes. GetChildS
 * gathers the class ids recursively, and GridDataBind joins them into an IN list, picks the newest
 * SelectRow rows filtered by State and binds DataList1. It then lays the list out per RepeatDirect
 * and reads the first HR_OperateInfor row to choose an ".html" or ".aspx" suffix. Finally it fills
 * each item's title link and image link.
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


namespace PelviLin.UserControl
{
    public class AutoImageNews2 : System.Web.UI.UserControl
    {
		string _Height;
		string _IsRecommend;
		string _NewsClassID;
		string _RepeatColumn;
		string _RepeatDirect;
		private int _SelectLength;
		private string _SelectRow;
		string _Width;
		protected DataList DataList1;

		private static string ToSqlInt(string value)
		{
			int number;
			int.TryParse(value,out number);
			return number.ToString();
		}

		/// <summary>
		/// Depth-first walk of HR_NewsClass by ParentID. On an empty list the root id goes first.
		/// Then each child's Id is added and, if a second query shows that child has children, the
		/// walk recurses into it. Example: root 5 with children 7 and 9, where 7 has child 11,
		/// gives "5","7","11","9".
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
			// ToSqlInt keeps the root id numeric; an unset NewsClassID gives "0".
			GetChildS(ToSqlInt(_NewsClassID),child);
			string mystrSQL2="";
			// Joins the ids with commas, e.g. "5,7,11,9". The list always holds at least the root,
			// so the IN clause is never empty.
			for(int i=0;i<child.Count;i++)
			{
				if(i==0)
					mystrSQL2=child[i].ToString();
				else
					mystrSQL2+=","+child[i].ToString();
			}

			// "3" selects states 3 and 4 together. Any other value is parsed and matched exactly
			// against State, and non-numeric text matches State 0.
			if(IsRecommend=="3")
			{
				mystrSQL="select top "+ToSqlInt(_SelectRow)+"  * from HR_NewsInfor where NewsKind=2 and NewsClassId in ("+mystrSQL2+")  and  State in(3,4)   order by BeginDate desc";
			}
			else
			{
				mystrSQL="select top "+ToSqlInt(_SelectRow)+"  * from HR_NewsInfor where NewsKind=2 and NewsClassId in ("+mystrSQL2+")  and  State="+ToSqlInt(IsRecommend)+"   order by BeginDate desc";
			}
			System.Data.DataView myDataView=DataSqlHelper.Instance.ExecuteDataView(mystrSQL,"HR_NewsInfor");
			DataList1.DataSource=myDataView;
			DataList1.DataBind();

			// Only "Horizontal" and "Vertical" change the layout; other values keep the DataList
			// defaults. Horizontal needs RepeatColumn to be integer text, because int.Parse throws
			// otherwise.
			if(_RepeatDirect=="Horizontal")
			{
				DataList1.RepeatDirection=RepeatDirection.Horizontal;
				DataList1.RepeatColumns=int.Parse(RepeatColumn);
			}
			if(_RepeatDirect=="Vertical")
			{
				DataList1.RepeatDirection=RepeatDirection.Vertical;
				DataList1.RepeatColumns=0;
			}


			int j=0;
			mystrSQL="select * From HR_OperateInfor";
			System.Data.DataView dv2=DataSqlHelper.Instance.ExecuteDataView(mystrSQL,"HR_OperateInfor");
			string hou="";
			// With no HR_OperateInfor row, hou stays empty and the links get no extension. A
			// CreateHtml of "1" gives ".html"; any other value gives ".aspx".
			if(dv2.Count>0 )
			{
				string WorkMode=dv2[0]["CreateHtml"].ToString();
				if(dv2[0]["CreateHtml"].ToString()=="1" )
				{
					hou=".html";
				}
				else
				{
					hou=".aspx";
				}
			}

			// Indexes DataList1.Items by the view's row index, relying on one bound item per row.
			for(j=0;j<myDataView.Count;j++)
			{

				HyperLink HyperLink1=(HyperLink )DataList1.Items[j].FindControl("HyperLink1");
				HyperLink1.Text=HttpUtility.HtmlEncode(SystemControls.SqlHelper.CommonService.Instance.GetSubString(myDataView[j]["NewsTitle"].ToString(),SelectLength));

				Label Label1=(Label)DataList1.Items[j].FindControl("Label1");
				Label Label2=(Label)DataList1.Items[j].FindControl("Label2");
				Label Label3=(Label)DataList1.Items[j].FindControl("Label3");
				// Built from Label3's bound text plus the suffix. For example, "12" with
				// CreateHtml "1" gives "~/News/12.html".
				HyperLink1.NavigateUrl="~/News/"+Label3.Text.ToString()+hou;
				// Label2 holds the image file name. When it is blank, the placeholder is shown,
				// also at 130 by 96.
				if(Label2.Text.Trim()!="")
				{
					Label1.Text="<a href='/News/"+HttpUtility.HtmlAttributeEncode(Label3.Text.ToString())+hou+"' target='_blank'><image border=0 src='../UploadFiles/News/"+HttpUtility.HtmlAttributeEncode(Label2.Text.Trim())+"'width=130 height=96 border=0></a>";

				}
				else
				{
					Label1.Text="<a href='/News/"+HttpUtility.HtmlAttributeEncode(Label3.Text.ToString())+hou+"' target='_blank'><image src='../images/nopic3.gif' width=130 height=96 border=0></a>";
				}
				
			}

			if(myDataView!=null)
			{
				myDataView.Dispose();
			}
			if(dv2!=null)
			{
				dv2.Dispose();
			}

		}

		protected void Page_Load(object sender, System.EventArgs e)
		{			
			if(!this.Page.IsPostBack)
			{
				GridDataBind();
			}
		}



		public string Height {
			get
			{
				return _Height ;
			}
			set
			{
				_Height =value;
			}
		}

		public string IsRecommend {
			get
			{
				return _IsRecommend ;
			}
			set
			{
				_IsRecommend =value;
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

		/// <summary>
		/// Read with int.Parse only when RepeatDirect is "Horizontal".
		/// </summary>
		public string RepeatColumn {
			get
			{
				return _RepeatColumn ;
			}
			set
			{
				_RepeatColumn =value;
			}
		}

		public string RepeatDirect {
			get
			{
				return _RepeatDirect ;
			}
			set
			{
				_RepeatDirect =value;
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

		public string Width {
			get
			{
				return _Width ;
			}
			set
			{
				_Width =value;
			}
		}
    }
}
