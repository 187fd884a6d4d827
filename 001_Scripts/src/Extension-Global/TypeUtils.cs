/*
 * Reflection helpers for type comparison, display names and attribute checks.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace PelreLia
{
    public static class TypeUtils
    {
        /// <summary>
        /// Uses exact equality only, so a subclass of a listed type does not count. A null type or
        /// a null array gives false.
        /// </summary>
        public static bool IsAnyOf(this System.Type type, System.Type[] types)
        {
            if (type == null || types == null)
                return false;
            for (int i = 0; i < types.Length; i++)
            {
                if (type == types[i])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Integer widths map to Integer, and float or double map to Float. All other types use
        /// their plain Name, so List&lt;int&gt; shows as List`1.
        /// </summary>
        public static string GetNiceName(this System.Type type)
        {
            if (type == null)
                return "";
            else if (type == typeof(int) || type == typeof(uint) ||
                     type == typeof(ushort) || type == typeof(short) ||
                     type == typeof(uint) || type == typeof(int) ||
                     type == typeof(ulong) || type == typeof(long))
                return "Integer";
            else if (type == typeof(float) || type == typeof(double))
                return "Float";
            return type.Name;
        }

        public static bool HasAttribute(this System.Type objType, System.Type attrType)
        {
            if (objType == null)
                return false;
            // Inherited attributes are included, but the match is on the exact attribute type, not
            // its subclasses.
            var attributes = objType.GetCustomAttributes(true);
            for (int i = 0; i < attributes.Length; i++)
            {
                if (attributes[i].GetType() == attrType)
                    return true;
            }
            return false;
        }

        public static bool IsUnsupportedType(System.Type type)
        {
            // && binds before ||, so this is true for arrays, or for generic types whose
            // definition is List<>.
            return type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }
    }
}
