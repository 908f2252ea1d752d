using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace WELVOLOR.Core
{
	/// <summary>
	/// Finds types in the assemblies loaded into the current application domain, as plugins are
	/// found.
	/// </summary>
	public class TypeFinder
	{
		/// <summary>
		/// Types that can be assigned to T (assignableTo) or from which T can be assigned
		/// (otherwise). Abstract types and interfaces are left out unless includeAbstract is set;
		/// with hasDefaultConstructor set only types with a public parameterless constructor are
		/// kept. Types of an assembly that cannot all be loaded are taken from those that can.
		/// </summary>
		public IEnumerable<Type> FindTypes<T>(bool assignableTo, bool includeAbstract, bool hasDefaultConstructor)
		{
			var target = typeof(T);
			return AppDomain.CurrentDomain.GetAssemblies()
				.Where(x => !x.IsDynamic)
				.SelectMany(GetLoadableTypes)
				.Where(x => assignableTo ? target.IsAssignableFrom(x) : x.IsAssignableFrom(target))
				.Where(x => includeAbstract || !x.IsAbstract)
				.Where(x => !hasDefaultConstructor || (!x.IsAbstract && x.GetConstructor(Type.EmptyTypes) != null))
				.ToList();
		}

		static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				return ex.Types.Where(x => x != null);
			}
		}
	}
}
