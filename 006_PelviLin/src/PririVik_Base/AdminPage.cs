/*
 * Base page for the admin screens. Its OnLoad sends any request without a non-empty "SysUserId"
 * session value to the admin login page before the page's own load handlers run. It also gives
 * subclasses helpers. CheckRights looks up the last URL segment in HR_SysAddRight. GetAreaChildS,
 * GetNewsChildS and GetWareChildS collect a node id and all its descendants from three
 * parent/child tables into a caller-supplied list.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using Quatalin.SystemManage.Controls;

namespace PelviLin.PririVik_Base
{
    public class AdminPage : PelviLin.PririVik_Base.FrontPage
    {

        #region 权限管理

        /// <summary>
        /// 权限检查函数
        /// </summary>
        public int CheckRights(string UserId, string RequstUrl)
        {
            // GetUrlName keeps everything after the last '/', including any query string, e.g.
            // "/admin/Ware/List.aspx?Id=3&p=2" gives "List.aspx?Id=3&p=2".
            string str = GetUrlName(RequstUrl);
            string sql = "";//检查第一次
            DataView dv = new DataView();
            string[] strs;
            string yss;
            // ToIdLiteral throws on a null, non-numeric or out-of-range user id, so no query runs
            // for such input.
            string userIdValue = ToIdLiteral(UserId);
            sql = "select * from HR_SysAddRight where UserId=" + userIdValue + " and  FileName='" + str.Replace("'", "''") + "'";
            dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_SysAddRight");
            if (dv.Count > 0)
            {
                // A return of 1 means a matching right row exists and 0 means none was found.
                return 1;
            }
            else
            {
                // Second try cuts the segment at the first '&', so "List.aspx?Id=3&p=2" is looked
                // up as "List.aspx?Id=3".
                strs = str.Split('&');//检查第二次
                if (strs.Length > 0)
                {
                    yss = strs[0];
                    sql = "select * from HR_SysAddRight where UserId=" + userIdValue + " and FileName='" + yss.Replace("'", "''") + "'";
                    dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_SysAddRight");
                    if (dv.Count > 0)
                    {
                        return 1;
                    }
                    else
                        return 0;
                }
                else
                    return 0;
            }

        }

        /// <summary>
        /// 获取地区所有子类
        /// </summary>
        public void GetAreaChildS(string parentId, ArrayList childList)
        {

            // A null list is replaced only by a local one the caller never sees, so callers must
            // pass a list to get any result.
            if (childList == null)
                childList = new ArrayList();
            // The root id is added only when the list starts empty. Recursive calls arrive with a
            // non-empty list, so they do not add their parent again, because it was already added
            // as a child.
            if (childList.Count == 0)
                childList.Add(parentId.ToString());
            // Ids come out depth-first in pre-order: for root 1 with children 2 and 3, where 2 has
            // child 4, the list becomes 1, 2, 4, 3.
            string strSQL = "select * from HR_AreaInfor where ParentID=" + ToIdLiteral(parentId);
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSQL, "HR_AreaInfor");
            for (int i = 0; i < dv.Count; i++)
            {
                childList.Add(dv[i]["Id"].ToString());

                strSQL = "select * from HR_AreaInfor where ParentID=" + dv[i]["Id"].ToString();

                // Each child costs an extra query that decides whether to recurse, so a tree with
                // n nodes issues about 2n queries.
                if (DataSqlHelper.Instance.ExecuteDataView(strSQL, "HR_AreaInfor").Count > 0)
                {
                    GetAreaChildS(dv[i]["Id"].ToString(), childList);
                }
                else
                {
                    continue;
                }

            }

        }

        /// <summary>
        /// 获取新闻栏目的所有子类
        /// </summary>
        public void GetNewsChildS(string parentId, ArrayList childList)
        {

            if (childList == null)
                childList = new ArrayList();
            if (childList.Count == 0)
                childList.Add(parentId.ToString());
            // Same walk as GetAreaChildS, over the HR_NewsClass table.
            string strSQL = "select * from HR_NewsClass where ParentID=" + ToIdLiteral(parentId);
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSQL, "HR_NewsClass");
            for (int i = 0; i < dv.Count; i++)
            {
                childList.Add(dv[i]["Id"].ToString());

                strSQL = "select * from HR_NewsClass where ParentID=" + dv[i]["Id"].ToString();

                if (DataSqlHelper.Instance.ExecuteDataView(strSQL, "HR_NewsClass").Count > 0)
                {
                    GetNewsChildS(dv[i]["Id"].ToString(), childList);
                }
                else
                {
                    continue;
                }

            }

        }


        /// <summary>
        /// 获取文件名不带参数的文件名
        /// </summary>
        public string GetUrlName(string url)
        {
            // An empty url or one ending in '/' gives an empty string, and a null url throws.
            string s = url;
            string[] strs = s.Split('/');
            return strs[strs.Length - 1];

        }

        /// <summary>
        /// 将编号转换为数值形式的SQL文本
        /// </summary>
        private static string ToIdLiteral(string value)
        {
            // Integer style accepts surrounding whitespace and a leading sign, so " +007 " becomes
            // "7".
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// 获取商品栏目的所有子类
        /// </summary>
        public void GetWareChildS(string parentId, ArrayList childList)
        {

            if (childList == null)
                childList = new ArrayList();
            if (childList.Count == 0)
                childList.Add(parentId.ToString());

            // Same walk as GetAreaChildS, but the child key column is WareClassId instead of Id.
            string strSQL = "select * from HR_WareClass where ParentID=" + ToIdLiteral(parentId);

            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSQL, "HR_WareClass");

            for (int i = 0; i < dv.Count; i++)
            {
                childList.Add(dv[i]["WareClassId"].ToString());

                strSQL = "select * from HR_WareClass where ParentID=" + dv[i]["WareClassId"].ToString();

                if (DataSqlHelper.Instance.ExecuteDataView(strSQL, "HR_WareClass").Count > 0)
                {
                    GetWareChildS(dv[i]["WareClassId"].ToString(), childList);
                }
                else
                {
                    continue;
                }

            }

        }


        #endregion
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }
        protected override void OnLoad(EventArgs e)
        {
            // The script assigns top.location, so when the page sits in a frame the whole window
            // goes to the login page. Response.End stops the request, and base.OnLoad, and with it
            // Page_Load, never runs.
            if (Session["SysUserId"] == null || Session["SysUserId"].ToString() == "")
            {
                Response.Write("<script language='javascript'>");
                Response.Write("top.location.href='/admin/Login.aspx';");
                Response.Write("</script>");
                Response.End();
                return;
            }
            else
            {
                base.OnLoad(e);
            }


        }
    }
}
