/*
 * A query control's filter value and the FilterExpression used to compare it.
 */
using JalneMex.Common;

namespace JalneMex
{
	/// <summary>
	/// 查询控件接口
	/// </summary>
	public interface IEzFindControl
	{
		string FilterCondition
		{
			get;
			set;
		}
		FilterExpression FindExpression
		{
			get;
			set;
		}
	}
}
