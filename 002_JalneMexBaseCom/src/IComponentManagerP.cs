/*
 * Declares operations on IComponent objects (add, update, delete, a bool pre-delete check) and
 * condition queries returning a DataView or an array.
 */
using System.Data;
namespace JalneMex.BaseCom
{
	public interface IComponentManagerP
	{
		int AddComponent(IComponent component);
		int UpdateComponent(IComponent component);
		int DeleteComponent(IComponent component);
		bool DeleteComponentCheck(IComponent component);
		DataView GetDvFromCondition(string condition);
		IComponent[] GetComponentsFromCondition(string condition);
	}
}
