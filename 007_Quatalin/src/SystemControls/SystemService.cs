/*
 * Lazily created single service object with one query, which returns the ImageType value of the
 * first HR_UploadInfor row as text, or an empty string when the table has no rows.
 */
using System.Data;
using Quatalin.SystemManage.SqlHelper;


namespace SystemControls
{
	/// <summary>
	/// SystemService 的摘要说明。
	/// </summary>
	public class SystemService
	{
		private SystemService()
		{}
		private static SystemService instance=null;
		public static SystemService Instance
		{
			get
			{
				if(instance==null)  
				{
					instance=new SystemService();
				}
				return instance;
			}
		}


		#region 获得的其他信息
		/// <summary>
		/// 获得上传图片的格式
		/// </summary>
		/// <returns></returns>
		public string GetUploadImageType()
		{
			string sql="select ImageType from HR_UploadInfor";
			DataView dv=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_UploadInfor");
			if(dv.Count>0)
			{
				// A DBNull value also comes out as an empty string here.
				return dv[0][0].ToString();
			}
			else
				return "";
		}
		#endregion
	}
}
