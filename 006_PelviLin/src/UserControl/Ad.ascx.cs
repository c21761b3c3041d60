/*
 * Renders one advertisement for the position given in AdId, preferring an ad bound to the category
 * in the query string and falling back to ads with no category. Page_Load picks the category id
 * and builds the SQL. It then writes the newest matching ad into Literal1 as an embed element, a
 * linked image or a text link, depending on ImageType.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using Quatalin.SystemManage.SqlHelper;
namespace PelviLin.UserControl 
{
	public class Ad : System.Web.UI.UserControl
	{
		private string _AdId;
	    private string _ClassId="";
		protected Literal Literal1;

		/// <summary>
		/// Linear search that is true when any entry equals key exactly; here it tests which query
		/// string keys are present.
		/// </summary>
		public bool ContactKey(string[] parms, string key)
		{
			int i;
			for (i=0; i<parms.Length; i++)
			{
				if (parms[i]==key)
					return true;
			}
			return false;
		}
		#region "Page_Load事件"
		protected void Page_Load(object sender, EventArgs e)
		{
			string strSql="";
			DataView dvConn=new DataView();
            if (this.ContactKey(Request.QueryString.AllKeys, "BigId"))
            {
                _ClassId = Request.QueryString["BigId"].ToString();
            }
            if (this.ContactKey(Request.QueryString.AllKeys, "MediumId"))
            {
                _ClassId = Request.QueryString["MediumId"].ToString();
            }
            // The checks run from broad to narrow and each overwrites _ClassId, so
            // ?BigId=3&SmallId=17 yields 17.
            if (this.ContactKey(Request.QueryString.AllKeys, "SmallId"))
            {
                _ClassId = Request.QueryString["SmallId"].ToString();
            }
			int classNumber;
			// A value that is not an integer is dropped, which leads to the uncategorized ads
			// query below.
			if (!int.TryParse(_ClassId, out classNumber))
			{
				_ClassId = "";
			}
			if (_ClassId =="" || _ClassId==null)
			{
				strSql="select HR_AdManage.*, HR_AdPosition.AdClassID as AdClassID,HR_AdPosition.Width as Width,HR_AdPosition.High as High from HR_AdManage,HR_AdPosition where HR_AdManage.PositionId=HR_AdPosition.PositionID and HR_AdManage.PositionId="+this.AdId+" and (HR_AdManage.ClassId is null or HR_AdManage.ClassId=0)order by HR_AdManage.Id desc";
			}
			else
			{
				strSql="select HR_AdManage.*, HR_AdPosition.AdClassID as AdClassID,HR_AdPosition.Width as Width,HR_AdPosition.High as High from HR_AdManage,HR_AdPosition where HR_AdManage.PositionId=HR_AdPosition.PositionID and HR_AdManage.PositionId="+this.AdId+" and HR_AdManage.ClassId="+_ClassId+" order by HR_AdManage.Id desc";
				// The category query runs once only to see whether it returns rows; if it returns
				// none, the uncategorized query replaces it. Whichever query is chosen then runs
				// again below.
				if(DataSqlHelper.Instance.ExecuteDataView(strSql,"HR_AdManage").Count ==0)
				{
					strSql="select HR_AdManage.*, HR_AdPosition.AdClassID as AdClassID,HR_AdPosition.Width as Width,HR_AdPosition.High as High from HR_AdManage,HR_AdPosition where HR_AdManage.PositionId=HR_AdPosition.PositionID and HR_AdManage.PositionId="+this.AdId+" and (HR_AdManage.ClassId is null  or HR_AdManage.ClassId=0) order by HR_AdManage.Id desc";
				}
			}
			dvConn=DataSqlHelper.Instance.ExecuteDataView(strSql,"HR_AdManage");
			// Only row 0 is used, which is the ad with the highest Id because of the descending
			// order.
			if (dvConn.Count>0)
			{
				// ImageType 2 gives an embed element, 1 an image link and 3 a text link; any other
				// value leaves Literal1 with the text from its markup.
				if (dvConn[0]["ImageType"].ToString()=="2")
				{
                    Literal1.Text = "<embed src='" + dvConn[0]["ImageURL"] + "' quality='high' pluginspage='http://www.macromedia.com/go/getflashplayer' type='application/x-shockwave-flash' width='" + dvConn[0]["Width"] + "' height='" + dvConn[0]["High"] + "'> </embed>";
				}		
				if (dvConn[0]["ImageType"].ToString()=="1")
				{
					Literal1.Text="<a href='"+dvConn[0]["LinkUrl"]+"' target ='_blank' ><Image src='"+dvConn[0]["ImageURL"]+"' width='"+dvConn[0]["Width"]+"' height='"+dvConn[0]["High"]+"' alt='"+dvConn[0]["ImageRemind"]+"'></a>";
				}
				if (dvConn[0]["ImageType"].ToString()=="3")
				{
					Literal1.Text="<a href='"+dvConn[0]["LinkUrl"]+"' target ='_blank' >"+dvConn[0]["ImageRemind"]+"</a>";
				}
			}
			else
			{
				Literal1.Text="广告媒体不存在";
			}
			if (dvConn!=null)
				dvConn.Dispose();
		}
		#endregion

		/// <summary>
		/// AdId is placed into the SQL as the position id, so the host page must set it before
		/// Page_Load runs.
		/// </summary>
		public string AdId
		{
			get
			{
				return _AdId;
			}
			set
			{
				_AdId=value;
			}
		}

        public string ClassId
        {
            get
            {
                return _ClassId;
            }
            set
            {
                _ClassId = value;
            }
        }
	}
}
