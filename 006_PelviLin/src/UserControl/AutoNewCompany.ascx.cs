using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;


namespace PelviLin.UserControl
{
	public class AutoNewCompany : System.Web.UI.UserControl
	{

		private string _DateVisible;
		private int _SelectLength;
		private string _SelectRow;
		protected Repeater Repeater1;

		private static string ToSqlInt(string value)
		{
			int number;
			int.TryParse(value,out number);
			return number.ToString();
		}

		private void GridDataBind()
		{
			string mystrSQL;

			// Style 110 formats BeginDate as mm-dd-yyyy, and characters 1 to 5 keep only the month
			// and day as date2.
			mystrSQL="select top "+ToSqlInt(_SelectRow)+"  HR_CompanyInfor.UserId,HR_CompanyInfor.CompanyName,HR_CompanyUser.UserName,substring(CONVERT(varchar(12) , BeginDate, 110 ),1,5) as date2  from HR_CompanyUser, HR_CompanyInfor where HR_CompanyUser.UserId=HR_CompanyInfor.userId and  HR_CompanyUser.State in(3,4)   order by BeginDate desc";
			System.Data.DataView myDataView=DataSqlHelper.Instance.ExecuteDataView(mystrSQL,"HR_CompanyInfor");
			Repeater1.DataSource=myDataView;
			Repeater1.DataBind();

			mystrSQL="select CreateHtml,TwoConfirm,TwoBack From HR_OperateInfor";
			System.Data.DataView dv=DataSqlHelper.Instance.ExecuteDataView(mystrSQL,"HR_OperateInfor");
			string hou="";
			string IsTwo="";
			string Enterprise="";
			// The settings are copied into strings here, so dv can be disposed before the loop
			// below.
			if(dv.Count>0)
			{
				string WorkMode=dv[0]["CreateHtml"].ToString();
				if(dv[0]["CreateHtml"].ToString()=="1" )
				{
					hou=".html";
				}
				else
				{
					hou=".aspx";
				}
				// IsTwo and Enterprise stay empty unless TwoConfirm is "1", which turns on the
				// host-name form of the link.
				if(dv[0]["TwoConfirm"].ToString()=="1")
				{
					IsTwo=dv[0]["TwoConfirm"].ToString();
					Enterprise=dv[0]["TwoBack"].ToString();
				}
			}
			if(dv!=null)
			{
				dv.Dispose();
			}

			int i=0;
			string mystrTemp="";
			for(i=0;i<myDataView.Count;i++)
			{

				Literal Literal1=(Literal)Repeater1.Items[i].FindControl("Literal1"); 
				mystrSQL="select  UserName,UserId from HR_CompanyUser where Userid="+myDataView[i]["Userid"].ToString();
				System.Data.DataView dv2=DataSqlHelper.Instance.ExecuteDataView(mystrSQL,"HR_CompanyUser");
				// Otherwise the link is relative. For example, user name "abc" with CreateHtml "1"
				// gives "abc.html", and with no settings row it is just "abc".
				if(IsTwo=="1")
				{
					mystrTemp="http://"+myDataView[i]["UserName"].ToString()+Enterprise;
				}
				else
				{
					mystrTemp=myDataView[i]["UserName"].ToString()+hou;
				}

				// Literal1's bound text becomes the encoded link text, shortened by GetSubString
				// to SelectLength.
				Literal1.Text="<a href='"+HttpUtility.HtmlAttributeEncode(mystrTemp)+"'"+" target='_blank' class='a02' >"+HttpUtility.HtmlEncode(SystemControls.SqlHelper.CommonService.Instance.GetSubString(Literal1.Text.ToString(),SelectLength))+"</a>";

				// Literal2 is only switched on here. Any other value leaves its visibility as the
				// template set it.
				if(_DateVisible=="1")
				{
					Literal Literal2=(Literal)Repeater1.Items[i].FindControl("Literal2");
					Literal2.Visible=true;
				}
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
