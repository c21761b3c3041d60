/*
 * Query comparison modes. Aliases share one value, so code cannot tell Equal, EqualTo and One
 * apart.
 */
namespace JalneMex.Common
{
	/// <summary>
	/// 查询条件的比较方式;同一方式的几个名称取同一个值
	/// </summary>
	public enum FilterExpression
	{
		Equal = 0,
		EqualTo = Equal,
		One = Equal,
		NotEqual = 1,
		Greater = 2,
		GreaterOrEqual = 3,
		Less = 4,
		LessOrEqual = 5,
		LeftBlurry = 6,
		Before = LeftBlurry,
		RightBlurry = 7,
		Blurry = 8,
		Like = Blurry,
		LIKE = Blurry
	}
}
