/*
 * Finds types by name, gets and sets properties and lists a type's methods, routing each query
 * through the replaceable reflector. GetMethods sorts methods by name and keeps those IsSupported
 * accepts: return and parameter types must be primitives, enums, the listed Unity structs or other
 * non-array, non-collection types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace PelreLia
{

    public static class RuntimeReflection
    {

        /// <summary>
        /// Orders MethodInfo objects by name, ignoring case; anything that is not a MethodInfo,
        /// including null, sorts as an empty name.
        /// </summary>
        private class MethodComparer : IComparer
        {
            int IComparer.Compare(object x, object y)
            {
                MethodInfo mix = x as MethodInfo;
                string mxName = (mix != null) ? mix.Name : "";
                MethodInfo miy = y as MethodInfo;
                string myName = (miy != null) ? miy.Name : "";
                return new CaseInsensitiveComparer().Compare(mxName, myName);
            }
        }

        private class PropertyComparer : IComparer
        {
            int IComparer.Compare(object x, object y)
            {
                PropertyInfo prix = x as PropertyInfo;
                string pxName = (prix != null) ? prix.Name : "";
                PropertyInfo priy = y as PropertyInfo;
                string pyName = (priy != null) ? priy.Name : "";
                return new CaseInsensitiveComparer().Compare(pxName, pyName);
            }
        }

        private class FieldComparer : IComparer
        {
            int IComparer.Compare(object x, object y)
            {
                FieldInfo fieldX = x as FieldInfo;
                string fxName = (fieldX != null) ? fieldX.Name : "";
                FieldInfo fieldY = y as FieldInfo;
                string fyName = (fieldY != null) ? fieldY.Name : "";
                return new CaseInsensitiveComparer().Compare(fxName, fyName);
            }
        }

        /// <summary>
        /// Structs other than these are rejected as parameter or return types; primitives and enums
        /// are allowed without being listed.
        /// </summary>
        private static Type[] _supportedTypes = new Type[7]
        {
            typeof(Vector2),
            typeof(Vector3),
            typeof(Vector4),
            typeof(Rect),
            typeof(Bounds),
            typeof(Color),
            typeof(Quaternion),
        };
        public static IReflector reflector = new DefaultReflector();

        public static Type GetType(string typeName)
        {
            if (reflector == null) return null;

            if (StringUtils.IsEmptyOrNull(typeName)) return null;

            // Type.GetType is tried first; only when it fails is each assembly from the reflector
            // searched, and the first match is returned.
            Type result = Type.GetType(typeName);
            if (result != null) return result;

            foreach (Assembly assembly in reflector.GetAssemblies())
            {
                result = (assembly != null) ? assembly.GetType(typeName) : null;
                if (result != null) return result;
            }

            return null;
        }

        public static void SetPropertyValue(Type type, object obj, string propertyName, object value)
        {
            if (type == null) return;
            if (reflector == null) return;

            // When the reflector finds no such property, the call does nothing.
            PropertyInfo pi = reflector.GetTypeProperty(type, propertyName);
            if (pi != null) pi.SetValue(obj, value, null);
        }

        public static object GetPropertyValue(Type type, object obj, string propertyName)
        {
            if (type == null) return null;
            if (reflector == null) return null;

            PropertyInfo pi = reflector.GetTypeProperty(type, propertyName);
            // Returns null both when the property is missing and when its value is null, so
            // callers cannot tell the two apart.
            if (pi != null) return pi.GetValue(obj, null);
            else return null;
        }

        public static MethodInfo[] GetMethods(this UnityEngine.Component component, bool includeStatic = true)
        {
            if (component == null) return new MethodInfo[0];
            return GetMethods(component.GetType(), includeStatic);
        }

        public static MethodInfo[] GetMethods(Type type, bool includeStatic = true, bool sorted = true)
        {
            if (type == null) return new MethodInfo[0];
            // Unlike a null type, a missing reflector yields null rather than an empty array.
            if (reflector == null) return null;

            MethodInfo[] methods = reflector.GetTypeMethods(type);
            // Sorting happens before filtering, and the filter keeps order, so the result stays
            // alphabetical.
            if (sorted) Array.Sort(methods, new MethodComparer());

            List<MethodInfo> result = new List<MethodInfo>();
            // MonoBehaviours in exactly the PelreLia namespace, not its sub-namespaces, return no
            // methods at all.
            bool isMonoBehaviour = reflector.IsTypeSubclassOf(type, typeof(MonoBehaviour));

            // Skip PelreLia components
            if (isMonoBehaviour && type.Namespace == "PelreLia") return new MethodInfo[0];

            // MonoBehaviour types keep methods declared on types the reflector reports as
            // subclasses of MonoBehaviour; other types use UnityEngine.Object as the bound.
            Type typeFilter = isMonoBehaviour ? typeof(MonoBehaviour) : typeof(UnityEngine.Object);

            for (int i = 0; i < methods.Length; i++)
            {
                if (reflector.IsTypeSubclassOf(methods[i].DeclaringType, typeFilter) && IsSupported(methods[i]))
                {
                    result.Add(methods[i]);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Rejects special-name methods such as property accessors and operator overloads, then any
        /// non-void return type the parameter check refuses.
        /// </summary>
        private static bool IsSupported(MethodInfo method)
        {
            // Skip property getters/setters and anonymous methods
            if (method.IsSpecialName) return false;

            // Return type
            if (method.ReturnType != typeof(void) && !IsParameterTypeSupported(method.ReturnType)) return false;

            // Parameters
            ParameterInfo[] pinfo = method.GetParameters();
            if (pinfo.Length > 0)
            {
                for (int j = 0; j < pinfo.Length; j++)
                {
                    Type prt = pinfo[j].ParameterType;
                    if (!IsParameterTypeSupported(prt) || pinfo[j].IsOut) return false;
                }
            }

            return true;
        }

        private static bool IsParameterTypeSupported(Type type)
        {
            if (reflector == null) return false;

            // Compound means a non-primitive, non-enum value type: Vector3 passes the whitelist,
            // Matrix4x4 or decimal do not, while int and enums skip the check.
            bool isCompound = reflector.IsTypeValueType(type) && !reflector.IsTypePrimitive(type) && !reflector.IsTypeEnum(type);
            if (isCompound && !TypeUtils.IsAnyOf(type, _supportedTypes)) return false;

            // The exact types object, Type and UnityEngine.Object are refused, but subclasses such
            // as GameObject or Transform still pass.
            if (reflector.IsTypeArray(type) || type == typeof(object) || type == typeof(Type) || type == typeof(UnityEngine.Object)) return false;
            // Anything implementing ICollection, such as List<T> or Dictionary, is refused; string
            // is not an ICollection and passes.
            if (typeof(ICollection).IsAssignableFrom(type)) return false;

            return true;
        }

    }

}
