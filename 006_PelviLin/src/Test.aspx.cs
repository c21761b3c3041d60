/*
 * Serves a JavaScript snippet that writes one advertisement for the position given by the Id query
 * value into the calling page. It first reads that position's ad rows to see whether delivery is
 * limited by end date or by hit count. It then narrows the later query with a matching SQL
 * condition. If that limit leaves no ad, it writes a fixed message instead and stops. Otherwise it
 * picks the newest qualifying ad and emits its link and media markup through document.write.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Quatalin.SystemManage.SqlHelper;
using System.Text;


namespace PelviLin
{
    public class Test : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                int width = 0;
                int height = 0;
                //第一个广告部分
                int i = 0;
                string imageUrl = string.Empty;
                StringBuilder sb = new StringBuilder();

            	//广告位Id
    			int AdId = int.Parse(Request.QueryString["Id"].ToString());
                string condition = "";
                
                //查看广告位的类型
                DataView Min=new DataView();
                DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AdManage where PositionID="+AdId.ToString(), "HR_AdManage");
                if (dv.Count > 0)
                {
                    // The limit type is read from the first returned row only. Any value other
                    // than 2 or 3 leaves condition empty, so every ad of the position qualifies.
                    if (dv[0]["RunLimit"].ToString() == "2")
                    {
                        //按投放时间统计
                        Min=DataSqlHelper.Instance.ExecuteDataView("select * from HR_AdManage where PositionID="+AdId.ToString()+" and  HR_AdManage.EndDate >'"+DateTime.Now.ToString()+"'", "HR_AdManage");
                        if (Min.Count > 0)
                        {
                          // The same end-date filter is kept in condition so the final query
                          // selects only ads that have not ended.
                          condition = " and HR_AdManage.EndDate >'" + DateTime.Now.ToString() + "'";  
                        } 
                        else
                        {                            
                            Response.Write("document.write('广告已到期，无法正常显示');");

                            // Returning here skips the main query, so the response holds only the
                            // message.
                            return;
                        }
                    }
                    if (dv[0]["RunLimit"].ToString() == "3")
                    {
                        //按点击数统计
                        
                        Min = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AdManage where PositionID=" + AdId.ToString() + " and IsNull(HR_AdManage.HitNum, 0) <= HR_AdManage.MaxHitNum", "HR_AdManage");
                        if (Min.Count > 0)
                        {
                            // A null HitNum counts as 0, so an ad never clicked still qualifies as
                            // long as MaxHitNum allows it.
                            condition = "and IsNull(HR_AdManage.HitNum, 0) <= HR_AdManage.MaxHitNum";
                        }
                        else
                        {
                            Response.Write("document.write('广告点击数超限，无法正常显示');");

                            return;
                        }
                    }
                }

                ///	按广告添加时间排好降序排列的第一个广告
                string strSql = "select HR_AdManage.*, HR_AdPosition.AdClassID as AdClassID," +
                                "HR_AdPosition.Width as Width,HR_AdPosition.High as High " +
                                "from HR_AdManage,HR_AdPosition " +
                                "where HR_AdManage.PositionId=HR_AdPosition.PositionID and HR_AdManage.PositionId=" + AdId.ToString() + condition+" " +
                                "order by HR_AdManage.Id desc";

                // Rows come newest Id first, and index i stays 0, so only the top row is used.
                dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_AdManage");


                if (dv.Count > 0)
                {
                    width = int.Parse(dv[i]["Width"].ToString());
                    height = int.Parse(dv[i]["High"].ToString());
                    imageUrl = dv[i]["ImageURL"].ToString();
                    // The content type is set only on this path; the message paths write script
                    // without setting it.
                    Response.ContentType = "text/javascript";
                    string href = dv[i]["Id"].ToString() + ".html";
                    string pageHref = "<a href='/Ad/" + href + "'";

                    // OpenStyle 2 opens the ad in the same window; any other value opens a new
                    // one.
                    if (dv[i]["OpenStyle"].ToString() == "2")
                    {
                        pageHref += " target='_self'";
                    }
                    else
                    {
                        pageHref += " target='_blank'";
                    }

                    pageHref += ">";


                    sb.Append(pageHref);
                    // ImageType 2 emits a Flash embed, 1 emits an image, and anything else emits
                    // the plain ImageRemind text. All three are wrapped in the same link.
                    if (dv[i]["ImageType"].ToString() == "2")
                    {
                        sb.Append("<embed src='" + imageUrl + "' quality='high'");
                        
                        sb.Append(" pluginspage='http://www.macromedia.com/go/getflashplayer' type='application/x-shockwave-flash' width='" + width.ToString() + "' height='" + height.ToString() + "'> </embed>");
                    }
                    else if (dv[i]["ImageType"].ToString() == "1")
                    {
                        sb.Append("<Image border=0 src='" + imageUrl + "' width='" + width.ToString() + "' height='" + height.ToString()+"'>");
                    }
                    else
                    {
                        sb.Append(dv[i]["ImageRemind"].ToString());
                    }
                    sb.Append("</a>");

                    // Backslashes are escaped first so the backslashes added for quotes and line
                    // breaks are not doubled. For example, markup containing a"b is written as
                    // document.write("a\"b"). U+2028 and U+2029 are escaped because they end a
                    // line inside a JavaScript string literal in older engines.
                    Response.Write("document.write(\"" + sb.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\u2028", "\\u2028").Replace("\u2029", "\\u2029") + "\");");
                }
                else
                {
                    //以下为提示广告媒体不存在的代码
                    Response.Write("document.write('广告媒体不存在');");
                }

                if (dv != null)
                    dv.Dispose();

                if (Min != null)
                    Min.Dispose();
            }
        }
    }
}
