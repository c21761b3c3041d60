namespace JalneMex
{
	/// <summary>
	/// JalneMex的列表控件，与数据库字段绑定
	/// </summary>
	public interface IEzListControl : IEzControl
	{
	}
}
