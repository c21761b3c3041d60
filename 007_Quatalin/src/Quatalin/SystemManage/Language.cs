/*
 * Three language choices keyed by explicit values 1 to 3, not by declaration order.
 */
namespace Quatalin.SystemManage
{
	public enum Language {
        ComplicatedChinese=2	,
        English=3,
        SimpleChinese=1
    }
}
