namespace JalneMex
{
	/// <summary>
	/// 标记接口:JalneMex的列表控件
	/// </summary>
	public interface IEzListControl
	{
	}
}
