/*
 * On the first load only, reads up to SelectRow rows from HR_BrandShow ordered by ClassSort and
 * binds them to Repeater1. It then rewrites each item's literals into HTML. Each item gets a
 * linked logo image (or a placeholder picture), a linked title shortened by GetSubString with
 * SelectLength, and Literal3 shortened to 9. SelectRow and SelectLength must be set by the host
 * before Page_Load runs.
 */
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
	public class AutoBrandShow : System.Web.UI.UserControl
	{
		protected Repeater Repeater1;

		string _SelectRow;

		int _SelectLength;

		/// <summary>
		/// TryParse leaves 0 on failure, so null, empty or non-numeric text becomes "0" and only an
		/// integer reaches the SQL text. For example, "12" gives "12" and "abc" gives "0".
		/// </summary>
		private static string ToSqlInt(string value)
		{
			int number;
			int.TryParse(value,out number);
			return number.ToString();
		}

		/// <summary>
		/// Reads only the literals of Repeater1's items, which already hold the bound text. That is
		/// why it must run after DataBind.
		/// </summary>
		void FormatData(Repeater Repeater)
		{
			int i=0;
			JalneMex.Service.JudgeFunction judge=new JalneMex.Service.JudgeFunction();
			string mystrSQL="select CreateHtml From HR_OperateInfor";
			DataView dv=DataSqlHelper.Instance.ExecuteDataView(mystrSQL,"HR_OperateInfor");

			for(i=0;i<Repeater1.Items.Count;i++)
			{
				Literal Literal1=(Literal)Repeater1.Items[i].FindControl("Literal1");
				Literal Literal2=(Literal)Repeater1.Items[i].FindControl("Literal2");
				Literal Literal4=(Literal)Repeater1.Items[i].FindControl("Literal4");
				Literal Literal5=(Literal)Repeater1.Items[i].FindControl("Literal5");

				Literal Literal3=(Literal)Repeater1.Items[i].FindControl("Literal3");
				// Literal5 holds the image file name; when it is blank, the placeholder picture is
				// used instead.
				if(Literal5.Text.Trim()!="")
				{
					Literal1.Text="<a href='"+HttpUtility.HtmlAttributeEncode(Literal4.Text.ToString())+"' target='_blank'><image border=0 src='/UploadFiles/CompanyImages/"+HttpUtility.HtmlAttributeEncode(Literal5.Text.Trim())+"' ></a>";
				}
				else
				{
					Literal1.Text="<a href='"+HttpUtility.HtmlAttributeEncode(Literal4.Text.ToString())+"' target='_blank'><image src='/images/nopic3.gif'></a>";
				}
				// Literal2's bound text is replaced by a link to Literal4's text, wrapping an
				// encoded, shortened copy of that same bound text.
				Literal2.Text="<a href='"+HttpUtility.HtmlAttributeEncode(Literal4.Text.ToString())+"' target='_blank' >"+HttpUtility.HtmlEncode(SystemControls.SqlHelper.CommonService.Instance.GetSubString(Literal2.Text.ToString (),SelectLength))+"</a>";
				Literal3.Text=HttpUtility.HtmlEncode(SystemControls.SqlHelper.CommonService.Instance.GetSubString(Literal3.Text.ToString (),9));
			}
			


		}

		void GridDataBind()
		{
			string mystrSQL="";
			// If SelectRow is unset or not a number, the query becomes "top 0" and returns no
			// rows.
			mystrSQL="select top  "+ToSqlInt(_SelectRow)+" * from HR_BrandShow  order by ClassSort ";

			System.Data.DataView myDataView=DataSqlHelper.Instance.ExecuteDataView(mystrSQL,"HR_BrandShow");

			Repeater1.DataSource=myDataView;
			Repeater1.DataBind();

			if(myDataView!=null)
			{
				myDataView.Dispose();
			}
			// Safe to call after the view is disposed because FormatData reads the repeater items,
			// not the view.
			FormatData(Repeater1);
		}


		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				GridDataBind();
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
