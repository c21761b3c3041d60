/*
 * Declares a menu-building contract, with overloads taking an object and optionally a name,
 * write-only document and image paths, and an enumeration of menu layouts.
 */
namespace BrineVik.EvleNor.Service
{
	/// <summary>
	/// 菜单接口
	/// </summary>
	public interface IMenuService
	{
		void CreateMenus(object parm);

		void CreateMenus(object parm,string name);

		string DocumentPath
		{
			set;
		}

		string ImagePath
		{
			set;
		}
	}

	/// <summary>
	/// 菜单的类型
	/// </summary>
	public enum MenuType
	{
		/// <summary>
		/// Each layout has an explicit integer, from 0 to 7.
		/// </summary>
		TopDown=0,
		RightLeft=1,
		OutLook=2,
		Explore=3,
		TopLeft=4,
		RightMenu=5,
		TreeMenu=6,
		TopLeftUrl=7
	}
}
