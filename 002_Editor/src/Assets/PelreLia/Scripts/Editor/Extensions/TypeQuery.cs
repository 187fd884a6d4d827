using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;

#pragma warning disable 0618

namespace PelreLia
{
	/// <summary>
	/// Type getter and filter.
	/// </summary>
	public static class TypeQuery
	{
		/// <summary>
		/// Returns a list of types in an given namespace.
		/// </summary>
		/// <returns>The types in namespace.</returns>
		/// <param name="nameSpace">Name space.</param>
		public static List<Type> GetTypesInNamespace(string nameSpace)
		{
			// Matches the namespace exactly and case-sensitively. A type in "A.B" is not returned
			// for "A". A null name gives an empty list.
			var typelist = new List<Type>();
			if(nameSpace == null) return typelist;
			
			// Scans every loaded assembly. GetTypes throws ReflectionTypeLoadException if any type
			// fails to load, and that propagates out of this method.
			foreach(Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach(Type type in assembly.GetTypes())
				{
					if(type.Namespace != null && type.Namespace.Equals(nameSpace))
					{
						typelist.Add(type);
					}
				}
			}
			
			return typelist;
		}
		
		/// <summary>
		/// Returns a list of types that extends a given type from a given assembly.
		/// </summary>
		public static List<Type> GetTypesExtendingBaseTypeInAssembly(Type baseType, Assembly assembly)
		{
			var typelist = new List<Type>();
			if(baseType == null) return typelist;
			if(assembly == null) return typelist;
			
			foreach(Type type in assembly.GetTypes())
			{
				// IsAssignableFrom is true for a type against itself, so the base type is skipped
				// here. Interfaces, abstract types and open generics that derive from it still
				// pass.
				if(type == null || type == baseType) continue;
				
				if(baseType.IsAssignableFrom(type))
				{
					typelist.Add(type);
				}
			}
			
			return typelist;
		}

		/// <summary>
		/// Returns the enum types in the given assembly.
		/// </summary>
		public static List<Type> GetEnumTypesInAssembly(Assembly assembly, bool allowNested = false)
		{
			var typelist = new List<Type>();
			if(assembly == null) return typelist;
			
			foreach(Type type in assembly.GetTypes())
			{
				if(type.IsEnum && type.IsVisible && !type.IsNestedPrivate)
				{
					if(allowNested == false && type.IsNested) continue;
					if(type.Namespace == null) continue;
					if(type.Namespace.Contains("Internal")) continue;
					// ulong-backed enums are left out. Values above Int64.MaxValue cannot be
					// converted to a signed integer without an OverflowException.
					if(System.Enum.GetUnderlyingType(type) == typeof(ulong)) continue;
					
					typelist.Add(type);
				}
			}
			
			return typelist;
		}

		/// <summary>
		/// Returns the enum types in the assemblies that are specific for this project.
		/// </summary>
		public static List<Type> GetEnumTypesInProjectScripts()
		{
			var typelist = new List<Type>();

			foreach(var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				// Keeps Unity's default script assemblies ("Assembly-CSharp" and the like) plus
				// the assembly holding this class. Unlike GetEnumTypesInAssembly, non-public
				// top-level enums are included here.
				if(assembly.FullName.StartsWith("Assembly-") == false &&
				   assembly != Assembly.GetExecutingAssembly()) continue;
				
				foreach(Type type in assembly.GetTypes())
				{
					if(type.IsEnum && type.IsNested == false && type.IsNestedPrivate == false)
					{
						typelist.Add(type);
					}
				}
			}
			
			return typelist;
		}
		
		/// <summary>
		/// Filters a given list of types, avoiding the ones with a given interface.
		/// </summary>
		public static void FilterTypesImplementing(List<Type> types, Type interfaceType)
		{
			if(types == null || interfaceType == null) return;
			
			for(int i = 0; i < types.Count; i++)
			{
				var type = types[i];
				
				if(type == null) continue;
				if(interfaceType.IsAssignableFrom(type))
				{
					// The post-decrement makes the next iteration revisit this index, which now
					// holds the following element. For [A, B, C] with B removed at 1, i goes back
					// to 0, then 1, and finds C.
					types.RemoveAt(i--);
				}
			}
		}
		
		/// <summary>
		/// Filters a given list of types, avoiding the abstract types.
		/// </summary>
		public static void FilterAbstractTypes(List<Type> types)
		{
			if(types == null) return;
			
			for(int i = 0; i < types.Count; i++)
			{
				var type = types[i];
				
				if(type == null) continue;
				if(type.IsAbstract)
				{
					types.RemoveAt(i--);
				}
			}
		}
		
		/// <summary>
		/// Filters the hidden types.
		/// </summary>
		public static void FilterHiddenTypes(List<Type> types)
		{
			if(types == null) return;
			
			for(int i = 0; i < types.Count; i++)
			{
				var type = types[i];
				
				if(type == null) continue;
				if(type.HasAttribute(typeof(HideInSelector)))
				{
					types.RemoveAt(i--);
				}
			}
		}

		/// <summary>
		/// Filters the internal types.
		/// </summary>
		internal static void FilterInternalTypes(List<Type> types)
		{
			if(types == null) return;
			
			for(int i = 0; i < types.Count; i++)
			{
				var type = types[i];
				
				if(type == null) continue;
				// "UnityEditorInternal" must match exactly, so its sub-namespaces are kept. Any
				// namespace starting with "JetBrains" is removed. Types with no namespace always
				// stay.
				if(type.Namespace == "UnityEditorInternal" ||
				   (type.Namespace != null && type.Namespace.StartsWith("JetBrains")))
				{
					types.RemoveAt(i--);
				}
			}
		}

		/// <summary>
		/// Gets the available program types.
		/// </summary>
		public static Type[] GetProgramTypes()
		{
			var availableTypes = new List<Type>();
			var excludeTypes = new Type[]{
				typeof(Program),
			};

			// Only the assembly that declares Program is searched. Subclasses in other assemblies
			// are not found.
			var types = GetTypesExtendingBaseTypeInAssembly(typeof(Program), typeof(Program).Assembly).ToArray();

			for(var i = 0; i < types.Length; i ++)
			{
				if(types[i].IsAnyOf(excludeTypes) || types[i].IsAbstract) continue;
				if(typeof(Program).IsAssignableFrom(types[i]))
				{
					availableTypes.Add(types[i]);
				}
			}

			availableTypes.Sort(new TypesComparer());
			return availableTypes.ToArray();
		}
	}
}
