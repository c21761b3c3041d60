/*
 * Builds unique names for uploaded files: a timestamp from the current local time plus a new GUID,
 * followed by the extension of the original file path.
 */
using System;
using JalneMex.Service;

namespace JalneMex.Web.UI.WebControls.EzUploadFile
{
	/// <summary>
	/// AttachManage 的摘要说明。
	/// </summary>
	public class AttachManage
	{
		public AttachManage()
		{}
		/// <summary>
		/// 作用:取得上传到Web服务器的虚拟文件的名称
		/// </summary>
		/// <returns></returns>
		public string GetVirtualName()
		{
			string result="";
			JudgeFunction judge=new JudgeFunction();
			DateTime now=DateTime.Now;
			result=judge.FormatString(now.Year.ToString(),"0000")+judge.FormatString(now.Month.ToString(),"00")+judge.FormatString(now.Day.ToString(),"00");
			// Guid format "N" adds 32 hex digits with no hyphens, which keeps names distinct even
			// when two uploads fall in the same second.
			result=result+judge.FormatString(now.Hour.ToString(),"00")+judge.FormatString(now.Minute.ToString(),"00")+judge.FormatString(now.Second.ToString(),"00")+Guid.NewGuid().ToString("N");
			return result;
		}
		
		/// <summary>
		/// 作用:取得文件的类型,即最后一个"."之后的部分
		/// </summary>
		/// <param name="fileName">文件名称</param>
		/// <returns>图片类型</returns>
		public string GetFileType(string fileName)
		{
			// A name with no dot splits into one part, so the whole name is returned as the type;
			// e.g. a.tar.gz gives gz.
			string[] splitString=(fileName).Split(new char[]{'.'});   
			return splitString[splitString.Length-1];
		}

		/// <summary>
		/// 作用:分割图片的路径,得到图片的名称
		/// </summary>
		/// <param name="filePath">文件的路径</param>
		/// <returns>文件名称</returns>
		public string GetFileName(string filePath)
		{
			// Only backslashes split the path, so a path that uses forward slashes comes back
			// whole.
			string[] splitString=(filePath).Split(new char[]{'\\'});   
			return splitString[splitString.Length-1];
		}

		/// <summary>
		/// 作用:得到保存在Web服务器上的虚拟文件名称(含扩展名)
		/// </summary>
		/// <param name="filePath">文件的路径</param>
		/// <returns>虚拟文件名称</returns>
		public string GetVirtualName(string filePath)
		{
			string fileName=GetFileName(filePath);
			string fileType=GetFileType(fileName);
			// e.g. C:\docs\photo.jpg gives the timestamp-and-GUID name followed by ".jpg".
			return GetVirtualName()+"."+fileType.Trim();
		}
	}
}
