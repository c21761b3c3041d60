/*
 * Maps a FilterExpression to its SQL operator, padded with spaces. LeftBlurry, RightBlurry, Blurry
 * and any undefined value all fall to the default, " like ", with no % wildcards added.
 */
namespace JalneMex.Common
{
	/// <summary>
	/// 得到查询条件的Sql比较符,前后带空格
	/// </summary>
	public static class GetFilterExpression
	{
		public static string GetExpression(FilterExpression expression)
		{
			switch(expression)
			{
				case FilterExpression.Equal:
					return " = ";
				case FilterExpression.NotEqual:
					return " <> ";
				case FilterExpression.Greater:
					return " > ";
				case FilterExpression.GreaterOrEqual:
					return " >= ";
				case FilterExpression.Less:
					return " < ";
				case FilterExpression.LessOrEqual:
					return " <= ";
				default:
					return " like ";
			}
		}
	}
}
