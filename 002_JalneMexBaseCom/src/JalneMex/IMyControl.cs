namespace JalneMex
{
	/// <summary>
	/// 标记接口:JalneMex的控件
	/// </summary>
	public interface IMyControl
	{
	}
}
