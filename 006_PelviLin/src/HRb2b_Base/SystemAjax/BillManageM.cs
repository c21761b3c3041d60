/*
 * Ajax-callable lookups that read the ad-position and SEO tables and hand plain string arrays back
 * to client script. Each method concatenates its integer argument into a where clause and runs the
 * query through the shared data helper singleton. It then copies selected columns out of the
 * resulting DataView. When no row matches, the lookups return null rather than an empty array, so
 * callers must check for null before indexing.
 */
using System.Data;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Web;
using Ajax;

namespace PelviLin.HRb2b_Base.SystemAjax
{
    public class BillManageM
    {
        /// <summary>
        /// 获取已上架信息数
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [AjaxMethod]
        public int GetNum(int id)
        {
            // The table name and a complete clause are passed to the common service's GetNum; the
            // clause text carries its own 'where' keyword, so that word must stay in the string.
            return SystemControls.SqlHelper.CommonService.Instance.GetNum("HR_AdPosition", "where PositionID=" + id.ToString());
        }

        /// <summary>
        /// 根据栏目ID取广告位置ID
        /// </summary>
        /// <param name="AdClassID"></param>
        /// <returns></returns>
        [AjaxMethod]
        public string[] GetPositionId(int AdClassID)
        {
            int i = 0;
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_AdPosition where AdClassID=" + AdClassID.ToString(), "HR_AdPosition");
            // An empty result returns null, not a zero-length array.
            if (dv.Count > 0)
            {
                // The array is sized to the row count so index i holds row i; with no order by,
                // row order is whatever the database returns.
                string[] s = new string[dv.Count];
                for (i = 0; i < dv.Count; i++)
                {
                    s[i] = dv[i]["PositionID"].ToString();
                }
                return s;
            }
            else
                return null;
        }

        /// <summary>
        /// 根据栏目ID取广告位置名称
        /// </summary>
        /// <param name="AdClassID"></param>
        /// <returns></returns>
        [AjaxMethod]
        public string[] GetPositionName(int AdClassID)
        {
            int i = 0;
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_AdPosition where AdClassID=" + AdClassID.ToString(), "HR_AdPosition");
            // Same query and null-on-empty rule as GetPositionId, but this copies the AdPosition
            // column instead of PositionID.
            if (dv.Count > 0)
            {
                string[] s = new string[dv.Count];
                for (i = 0; i < dv.Count; i++)
                {
                    s[i] = dv[i]["AdPosition"].ToString();
                }
                return s;
            }
            else
                return null;
        }

        /// <summary>
        /// 获取广告位置大小
        /// </summary>
        /// <param name="id"></param>
        [AjaxMethod]
        public string[] GetPositionSize(int id)
        {
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_AdPosition where PositionID=" + id.ToString(), "HR_AdPosition");
            if (dv.Count > 0)
            {
                // Fixed two-slot result: index 0 is Width and index 1 is High, taken from the
                // first matching row only; further rows with the same PositionID are ignored.
                string[] s = new string[2];
                s[0] = dv[0]["Width"].ToString();
                s[1] = dv[0]["High"].ToString();
                return s;
            }
            else
                return null;
        }

        /// <summary>
        /// 获取SEO的详细内容
        /// </summary>
        /// <param name="SeoClassId"></param>
        [AjaxMethod]
        public string[] GetSeoContent(int SeoClassId)
        {
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_SearchGood where SeoClassId=" + SeoClassId.ToString(), "HR_SearchGood");
            if (dv.Count > 0)
            {
                // Four slots in a fixed order that callers index by position: title add-word, meta
                // keywords, meta description, then the row Id; only the first row for the
                // SeoClassId is used.
                string[] s = new string[4];

                s[0] = dv[0]["TitleAddWord"].ToString();
                s[1] = dv[0]["MetaKeywords"].ToString();
                s[2] = dv[0]["MetaDescription"].ToString();
                s[3] = dv[0]["Id"].ToString();
                return s;
            }
            else
                return null;
        }
    }
}
