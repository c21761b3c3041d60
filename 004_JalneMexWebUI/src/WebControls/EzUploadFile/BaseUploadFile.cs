/*
 * An HtmlInputFile that saves the posted file under a name from AttachManage.GetVirtualName, in
 * the folder held in view state as FilePath.
 */
using System.Web.UI.HtmlControls;

namespace JalneMex.Web.UI.WebControls.EzUploadFile
{
	/// <summary>
	/// 上传单个文件的控件,用虚拟文件名保存到FilePath
	/// </summary>
	public class BaseUploadFile : HtmlInputFile
	{
		private AttachManage attachManage=new AttachManage();

		/// <summary>
		/// 上传文件保存路径
		/// </summary>
		public string FilePath
		{
			get
			{
				// Gives an empty string when unset, so the concatenation in SaveFileUseVirtualName
				// never sees null.
				if(ViewState["FilePath"]!=null)
					return ViewState["FilePath"].ToString();
				return "";
			}
			set{ViewState["FilePath"]=value;}
		}

		/// <summary>
		/// 使用虚拟文件名保存文件,并返回虚拟文件名
		/// </summary>
		public string SaveFileUseVirtualName()
		{
			string fileVirtualName=attachManage.GetVirtualName(this.PostedFile.FileName.Trim());
			// FilePath is joined with no separator, so it must end with one, as the "Ware\\" path
			// set in Add_Service does.
			this.PostedFile.SaveAs(this.FilePath+fileVirtualName);
			return fileVirtualName;
		}
	}
}
