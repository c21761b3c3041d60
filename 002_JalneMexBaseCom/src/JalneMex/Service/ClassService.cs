/*
 * Creates an instance of a named class from an assembly file and casts it to one of three
 * component interfaces. Every public method goes through the private CreateInstance helper.
 */
using System.Reflection;
using JalneMex.BaseCom;

namespace JalneMex.Service
{
	/// <summary>
	/// 从程序集文件创建指定名称的类的实例
	/// </summary>
	public static class ClassService
	{
		private static object CreateInstance(string assemblyPath,string className)
		{
			// The full type name is matched case-sensitively. An unknown name yields null, which
			// each cast passes on as null, while a type lacking the interface throws
			// InvalidCastException.
			return Assembly.LoadFrom(assemblyPath).CreateInstance(className,false);
		}

		public static IComponent CreateComponent(string assemblyPath,string className)
		{
			return (IComponent)CreateInstance(assemblyPath,className);
		}

		public static IComponentManager CreateComponentManager(string assemblyPath,string className)
		{
			return (IComponentManager)CreateInstance(assemblyPath,className);
		}

		public static IComponentManagerP CreateComponentManagerP(string assemblyPath,string className)
		{
			return (IComponentManagerP)CreateInstance(assemblyPath,className);
		}
	}
}
