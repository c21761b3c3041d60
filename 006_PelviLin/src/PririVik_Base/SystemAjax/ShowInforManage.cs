/*
 * Serves AjaxMethod lookups for dependent lists. Each pair of methods returns the ids and the
 * names of the child rows under one parent id: HR_AskClass, HR_AreaInfor and HR_WareClass are
 * filtered by ParentID, and HR_Model by BrandId. The two arrays of a pair come from separate,
 * unordered queries, so a caller that matches ids to names by index relies on both queries
 * returning rows in the same order. Every lookup returns null rather than an empty array when
 * there are no child rows. ImageSize passes the configured upload image size back as text.
 */
using System.Web;
using System.Data;
using Ajax;
using Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;

namespace PelviLin.PririVik_Base.SystemAjax
{
   public class ShowInforManage
    {
       #region 获取二级意向类型
       /// <summary>
       /// Returns the id column of each HR_AskClass row whose ParentID equals id, one entry per row
       /// in query order.
       /// </summary>
       [AjaxMethod]
       public string[] GetAskClassIds(int id)
       {
           // The empty DataView is replaced straight away by the query result.
           DataView dv = new DataView();
           // id is an int, so only a number is joined into the SQL; id 3 gives "where ParentID=3".
           dv=DataSqlHelper.Instance.ExecuteDataView("select * from HR_AskClass where ParentID=" + id.ToString(), "HR_AskClass");
           // With no child rows the method returns null, so client code must test for null before
           // reading the array.
           if (dv.Count > 0)
           {
               string[] str = new string[dv.Count];
               for (int i = 0; i < dv.Count; i++)
               {
                   str[i] = dv[i]["id"].ToString();
               }
               return str;
           }
           else
           {
               if (dv != null)
               {
                   dv.Dispose();
               }
               return null;
           }
       }
       #endregion

       #region 获取二级意向类型
       /// <summary>
       /// Same query as GetAskClassIds but returns the Name column, so index i here matches index i
       /// there only if both queries return rows in the same order.
       /// </summary>
       [AjaxMethod]
       public string[] GetAskClassNames(int id)
       {
           DataView dv = new DataView();
           dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AskClass where ParentID=" + id.ToString(), "HR_AskClass");
           if (dv.Count > 0)
           {
               string[] str = new string[dv.Count];
               for (int i = 0; i < dv.Count; i++)
               {
                   str[i] = dv[i]["Name"].ToString();
               }
               return str;
           }
           else
           {
               if (dv != null)
               {
                   dv.Dispose();
               }
               return null;
           }
       }

       /// <summary>
       /// Returns the Id of each HR_AreaInfor row under the given parent; GetCityNames returns the
       /// matching Name values.
       /// </summary>
       [AjaxMethod]
       public string[] GetCityIds(int id)
       {
           DataView dv = new DataView();
           dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AreaInfor where ParentID=" + id.ToString(), "HR_AreaInfor");
           if (dv.Count > 0)
           {
               string[] str = new string[dv.Count];
               for (int i = 0; i < dv.Count; i++)
               {
                   str[i] = dv[i]["Id"].ToString();
               }
               return str;
           }
           else
           {
               if (dv != null)
               {
                   dv.Dispose();
               }
               return null;
           }
       }

       /// <summary>
       /// Returns the Name of each HR_AreaInfor row under the given parent, in the same position as
       /// the ids from GetCityIds.
       /// </summary>
       [AjaxMethod]
       public string[] GetCityNames(int id)
       {
           DataView dv = new DataView();
           dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AreaInfor where ParentID=" + id.ToString(), "HR_AreaInfor");
           if (dv.Count > 0)
           {
               string[] str = new string[dv.Count];
               for (int i = 0; i < dv.Count; i++)
               {
                   str[i] = dv[i]["Name"].ToString();
               }
               return str;
           }
           else
           {
               if (dv != null)
               {
                   dv.Dispose();
               }
               return null;
           }
       }

       /// <summary>
       /// Returns WareClassId values of the HR_WareClass rows under the given parent, for pairing
       /// with GetClassNames.
       /// </summary>
       [AjaxMethod]
       public string[] GetClassIds(int id)
       {
           DataView dv = new DataView();
           dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass where ParentID=" + id.ToString(), "HR_WareClass");
           if (dv.Count > 0)
           {
               string[] str = new string[dv.Count];
               for (int i = 0; i < dv.Count; i++)
               {
                   str[i] = dv[i]["WareClassId"].ToString();
               }
               return str;
           }
           else
           {
               if (dv != null)
               {
                   dv.Dispose();
               }
               return null;
           }
       }

       /// <summary>
       /// Returns the Name of each HR_WareClass child row, matched by position to GetClassIds.
       /// </summary>
       [AjaxMethod]
       public string[] GetClassNames(int id)
       {
           DataView dv = new DataView();
           dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass where ParentID=" + id.ToString(), "HR_WareClass");
           if (dv.Count > 0)
           {
               string[] str = new string[dv.Count];
               for (int i = 0; i < dv.Count; i++)
               {
                   str[i] = dv[i]["Name"].ToString();
               }
               return str;           }
           else
           {
               if (dv != null)
               {
                   dv.Dispose();
               }
               return null;
           }
       }

       /// <summary>
       /// Filters HR_Model on BrandId instead of ParentID and returns ModelId values; GetModelNames
       /// returns ModelName for the same rows.
       /// </summary>
       [AjaxMethod]
       public string[] GetModelIds(int id)
       {
           DataView dv = new DataView();
           dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_Model where BrandId=" + id.ToString(), "HR_WareClass");
           if (dv.Count > 0)
           {
               string[] str = new string[dv.Count];
               for (int i = 0; i < dv.Count; i++)
               {
                   str[i] = dv[i]["ModelId"].ToString();
               }
               return str;
           }
           else
           {
               if (dv != null)
               {
                   dv.Dispose();
               }
               return null;
           }
       }

       [AjaxMethod]
       public string[] GetModelNames(int id)
       {
           DataView dv = new DataView();
           dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_Model where BrandId=" + id.ToString(), "HR_WareClass");
           if (dv.Count > 0)
           {
               string[] str = new string[dv.Count];
               for (int i = 0; i < dv.Count; i++)
               {
                   str[i] = dv[i]["ModelName"].ToString();
               }
               return str;
           }
           else
           {
               if (dv != null)
               {
                   dv.Dispose();
               }
               return null;
           }
       }
       #endregion

       #region 取上传图的大小
       /// <summary>
       /// Returns the helper's upload image size converted to a string, for use by client script.
       /// </summary>
       [AjaxMethod]

       public string ImageSize()
       {
           return CommonService.Instance.GetUploadImageSize().ToString();
       }
       #endregion

       
   }
}
