using UnityEditor;
using UnityEngine;
using System;
using System.Reflection;

namespace PelreLia
{
	/// <summary>
	/// Provides extended functionality for the SerializedProperty class.
	/// </summary>
	public static class SerializedPropertyExt
	{
		/// <summary>
		/// Removes a element from the serialized property array.
		/// </summary>
		public static void RemoveArrayElementAtIndex(this SerializedProperty property, int index)
		{
			SerializedProperty serializedElement = property.GetArrayElementAtIndex(index);

			// For object references, Unity's DeleteArrayElementAtIndex on a non-null element only
			// clears it and keeps the slot. Nulling first makes the single delete below remove the
			// slot.
			switch(serializedElement.propertyType)
			{
				case SerializedPropertyType.ObjectReference:
					if(serializedElement.objectReferenceValue != null)
					{
						serializedElement.objectReferenceValue = null;
					}
					break;

				case SerializedPropertyType.Boolean:
					break;
			}
			
			property.DeleteArrayElementAtIndex(index);
		}

		/// <summary>
		/// Returns the elements index that contains the specified value.
		/// </summary>
		public static int IndexOf(this SerializedProperty property, UnityEngine.Object obj)
		{
			int size = property.arraySize;
			
			for(int i = 0; i < size; i ++)
			{
				// Returns the first matching index, or -1. Unity's equality treats destroyed
				// objects as null, so passing null also finds empty or destroyed slots.
				if(property.GetArrayElementAtIndex(i).objectReferenceValue == obj)
				{
					return i;
				}
			}
			
			return -1;
		}

		/// <summary>
		/// Sets the array element at index with the value.
		/// </summary>
		public static void SetArrayElementAtIndex(this SerializedProperty property, int index, String value)
		{
			SerializedProperty serializedObject = property.GetArrayElementAtIndex(index);
			serializedObject.stringValue = value;
		}

		/// <summary>
		/// Sets the array element at index with the value.
		/// </summary>
		public static void SetArrayElementAtIndex(this SerializedProperty property, int index, int value)
		{
			SerializedProperty serializedObject = property.GetArrayElementAtIndex(index);
			serializedObject.intValue = value;
		}

		/// <summary>
		/// Sets the array element at index with the value.
		/// </summary>
		public static void SetArrayElementAtIndex(this SerializedProperty property, int index, float value)
		{
			SerializedProperty serializedObject = property.GetArrayElementAtIndex(index);
			serializedObject.floatValue = value;
		}

		/// <summary>
		/// Sets the array element at index with the value.
		/// </summary>
		public static void SetArrayElementAtIndex(this SerializedProperty property, int index, bool value)
		{
			SerializedProperty serializedObject = property.GetArrayElementAtIndex(index);
			serializedObject.boolValue = value;
		}

		/// <summary>
		/// Sets the array element at index with the value.
		/// </summary>
		public static void SetArrayElementAtIndex(this SerializedProperty property, int index, Rect value)
		{
			SerializedProperty serializedObject = property.GetArrayElementAtIndex(index);
			serializedObject.rectValue = value;
		}

		/// <summary>
		/// Sets the array element at index with the value.
		/// </summary>
		public static void SetArrayElementAtIndex(this SerializedProperty property, int index, Vector2 value)
		{
			SerializedProperty serializedObject = property.GetArrayElementAtIndex(index);
			serializedObject.vector2Value = value;
		}

		/// <summary>
		/// Sets the array element at index with the value.
		/// </summary>
		public static void SetArrayElementAtIndex(this SerializedProperty property, int index, Vector3 value)
		{
			SerializedProperty serializedObject = property.GetArrayElementAtIndex(index);
			serializedObject.vector3Value = value;
		}
		
		/// <summary>
		/// Sets the array element at index with the value.
		/// </summary>
		public static void SetArrayElementAtIndex(this SerializedProperty property, int index, Vector4 value)
		{
			SerializedProperty serializedObject = property.GetArrayElementAtIndex(index);
			serializedObject.vector4Value = value;
		}

		/// <summary>
		/// Sets the array element at index with the value.
		/// </summary>
		public static void SetArrayElementAtIndex(this SerializedProperty property, int index, Color value)
		{
			SerializedProperty serializedObject = property.GetArrayElementAtIndex(index);
			serializedObject.colorValue = value;
		}

		/// <summary>
		/// Sets the array element at index with the value.
		/// </summary>
		public static void SetArrayElementAtIndex(this SerializedProperty property, int index, UnityEngine.Object obj)
		{
			SerializedProperty serializedObject = property.GetArrayElementAtIndex(index);
			serializedObject.objectReferenceValue = obj;
		}

		/// <summary>
		/// Sets the array element at index with the value.
		/// </summary>
		public static void SetArrayElementAtIndex(this SerializedProperty property, int index, Enum value)
		{
			SerializedProperty serializedObject = property.GetArrayElementAtIndex(index);
			// Convert.ToInt32 throws OverflowException for enum values outside the int range, for
			// example large long-backed members.
			serializedObject.intValue = System.Convert.ToInt32(value);
		}

		/// <summary>
		/// Sets the array element at index with the value.
		/// </summary>
		public static void SetArrayElementAtIndex(this SerializedProperty property, int index, AnimationCurve value)
		{
			SerializedProperty serializedObject = property.GetArrayElementAtIndex(index);
			serializedObject.animationCurveValue = value;
		}

		/// <summary>
		/// Sets the array element at index with the value.
		/// </summary>
		public static void SetArrayElementAtIndex(this SerializedProperty property, int index, Bounds value)
		{
			SerializedProperty serializedObject = property.GetArrayElementAtIndex(index);
			serializedObject.boundsValue = value;
		}

		/// <summary>
		/// Sets the array element at index with the value.
		/// </summary>
		public static void SetArrayElementAtIndex(this SerializedProperty property, int index, Quaternion value)
		{
			SerializedProperty serializedObject = property.GetArrayElementAtIndex(index);
			serializedObject.quaternionValue = value;
		}

		
		#region GET / Numerical

		/// <summary>
		/// Returns the array element at index.
		/// </summary>
		public static string GetStringAtIndex(this SerializedProperty property, int index)
		{
			return property.GetArrayElementAtIndex(index).stringValue;
		}

		/// <summary>
		/// Returns the array element at index.
		/// </summary>
		public static int GetIntAtIndex(this SerializedProperty property, int index)
		{
			return property.GetArrayElementAtIndex(index).intValue;
		}

		/// <summary>
		/// Returns the array element at index.
		/// </summary>
		public static float GetFloatAtIndex(this SerializedProperty property, int index)
        {
			return property.GetArrayElementAtIndex(index).floatValue;
		}

		/// <summary>
		/// Returns the array element at index.
		/// </summary>
		public static bool GetBoolAtIndex(this SerializedProperty property, int index)
		{
			return property.GetArrayElementAtIndex(index).boolValue;
		}

		/// <summary>
		/// Returns the array element at index.
		/// </summary>
		public static Vector2 GetVector2AtIndex(this SerializedProperty property, int index)
		{
			return property.GetArrayElementAtIndex(index).vector2Value;
		}

		/// <summary>
		/// Returns the array element at index.
		/// </summary>
		public static Vector3 GetVector3AtIndex(this SerializedProperty property, int index)
		{
			return property.GetArrayElementAtIndex(index).vector3Value;
		}
		
		/// <summary>
		/// Returns the array element at index.
		/// </summary>
		public static Vector4 GetVector4AtIndex(this SerializedProperty property, int index)
		{
			return property.GetArrayElementAtIndex(index).vector4Value;
		}
		
		/// <summary>
		/// Returns the array element at index.
		/// </summary>
		public static Rect GetRectAtIndex(this SerializedProperty property, int index)
		{
			return property.GetArrayElementAtIndex(index).rectValue;
		}

		/// <summary>
		/// Returns the array element at index.
		/// </summary>
		public static Color GetColorAtIndex(this SerializedProperty property, int index)
		{
			return property.GetArrayElementAtIndex(index).colorValue;
		}

		/// <summary>
		/// Returns the object referenced by the property, as T.
		/// </summary>
		public static T GetValue<T>(this SerializedProperty property) where T : UnityEngine.Object
		{
			return property.objectReferenceValue as T;
		}

		/// <summary>
		/// Returns the array element at index.
		/// </summary>
		public static UnityEngine.Object GetObjectAtIndex(this SerializedProperty property, int index)
		{
			return property.GetArrayElementAtIndex(index).objectReferenceValue;
		}

		/// <summary>
		/// Returns the array element at index.
		/// </summary>
		public static System.Enum GetEnumAtIndex(this SerializedProperty property, int index, Type enumType)
		{
			// Enum.ToObject does not check that the int is a defined member. Undefined numbers
			// come back as an enum holding that raw value.
			return (System.Enum)System.Enum.ToObject(enumType, property.GetArrayElementAtIndex(index).intValue);
		}

		/// <summary>
		/// Returns the array element at index.
		/// </summary>
		public static AnimationCurve GetAnimationCurveAtIndex(this SerializedProperty property, int index)
		{
			return property.GetArrayElementAtIndex(index).animationCurveValue;
		}

		/// <summary>
		/// Returns the array element at index.
		/// </summary>
		public static Bounds GetBoundsAtIndex(this SerializedProperty property, int index)
		{
			return property.GetArrayElementAtIndex(index).boundsValue;
		}

		/// <summary>
		/// Returns the array element at index.
		/// </summary>
		public static Quaternion GetQuaternionAtIndex(this SerializedProperty property, int index)
		{
			return property.GetArrayElementAtIndex(index).quaternionValue;
		}
		#endregion


		#region ARRAY / Adders
		
		/// <summary>
		/// Adds an new element to the serialized property array.
		/// </summary>
		public static SerializedProperty AddArrayElement(this SerializedProperty property)
		{
			// Growing the size appends one element, which Unity fills with a copy of the previous
			// last element. That is why the typed overloads below always overwrite the value.
			property.arraySize++;
			SerializedProperty element = property.GetArrayElementAtIndex(property.arraySize-1);
			return element;
		}

		/// <summary>
		/// Adds an new element to the serialized property array.
		/// </summary>
		public static void AddArrayElement(this SerializedProperty property, string value)
		{
			property.AddArrayElement().stringValue = value;
		}

		/// <summary>
		/// Adds an new element to the serialized property array.
		/// </summary>
		public static void AddArrayElement(this SerializedProperty property, int value)
		{
			property.AddArrayElement().intValue = value;
		}

		/// <summary>
		/// Adds an new element to the serialized property array.
		/// </summary>
		public static void AddArrayElement(this SerializedProperty property, float value)
		{
			property.AddArrayElement().floatValue = value;
		}

		/// <summary>
		/// Adds an new element to the serialized property array.
		/// </summary>
		public static void AddArrayElement(this SerializedProperty property, bool value)
		{
			property.AddArrayElement().boolValue = value;
		}

		/// <summary>
		/// Adds an new element to the serialized property array.
		/// </summary>
		public static void AddArrayElement(this SerializedProperty property, Rect value)
		{
			property.AddArrayElement().rectValue = value;
		}

		/// <summary>
		/// Adds an new element to the serialized property array.
		/// </summary>
		public static void AddArrayElement(this SerializedProperty property, Vector2 value)
		{
			property.AddArrayElement().vector2Value = value;
		}

		/// <summary>
		/// Adds an new element to the serialized property array.
		/// </summary>
		public static void AddArrayElement(this SerializedProperty property, Vector3 value)
		{
			property.AddArrayElement().vector3Value = value;
		}
		
		/// <summary>
		/// Adds an new element to the serialized property array.
		/// </summary>
		public static void AddArrayElement(this SerializedProperty property, Vector4 value)
		{
			property.AddArrayElement().vector4Value = value;
		}

		/// <summary>
		/// Adds an new element to the serialized property array.
		/// </summary>
		public static void AddArrayElement(this SerializedProperty property, Color value)
		{
			property.AddArrayElement().colorValue = value;
		}

		/// <summary>
		/// Adds an new element to the serialized property array.
		/// </summary>
		public static void AddArrayElement(this SerializedProperty property, UnityEngine.Object obj)
		{
			property.AddArrayElement().objectReferenceValue = obj;
		}

		/// <summary>
		/// Adds an new element to the serialized property array.
		/// </summary>
		public static void AddArrayElement(this SerializedProperty property, Enum value)
		{
			property.AddArrayElement().intValue = Convert.ToInt32(value);
		}

		/// <summary>
		/// Adds an new element to the serialized property array.
		/// </summary>
		public static void AddArrayElement(this SerializedProperty property, AnimationCurve value)
		{
			property.AddArrayElement().animationCurveValue = value;
		}

		/// <summary>
		/// Adds an new element to the serialized property array.
		/// </summary>
		public static void AddArrayElement(this SerializedProperty property, Bounds value)
		{
			property.AddArrayElement().boundsValue = value;
		}

		/// <summary>
		/// Adds an new element to the serialized property array.
		/// </summary>
		public static void AddArrayElement(this SerializedProperty property, Quaternion value)
		{
			property.AddArrayElement().quaternionValue = value;
		}
		#endregion


		#region ARRAY / Inserters
		/// <summary>
		/// An index at or beyond the size appends instead. With size 3 and index 7, the new element
		/// lands at index 3.
		/// </summary>
		private static SerializedProperty InsertArrayElementAtIndex(this SerializedProperty property, int index)
		{
			if(index < property.arraySize)
			{
				// This resolves to Unity's own instance method. Instance methods win over
				// extension methods, so this does not recurse into this helper.
				property.InsertArrayElementAtIndex(index);
				return property.GetArrayElementAtIndex(index);
			}
			else
			{
				return property.AddArrayElement();
			}
		}

		/// <summary>
		/// Insert an new element to the serialized property array.
		/// </summary>
		public static void InsertArrayElementAtIndex(this SerializedProperty property, int index, string value)
		{
			InsertArrayElementAtIndex(property, index).stringValue = value;
		}

		/// <summary>
		/// Insert an new element to the serialized property array.
		/// </summary>
		public static void InsertArrayElementAtIndex(this SerializedProperty property, int index, int value)
		{
			InsertArrayElementAtIndex(property, index).intValue = value;
		}

		/// <summary>
		/// Insert an new element to the serialized property array.
		/// </summary>
		public static void InsertArrayElementAtIndex(this SerializedProperty property, int index, float value)
		{
			InsertArrayElementAtIndex(property, index).floatValue = value;
		}

		/// <summary>
		/// Insert an new element to the serialized property array.
		/// </summary>
		public static void InsertArrayElementAtIndex(this SerializedProperty property, int index, bool value)
		{
			InsertArrayElementAtIndex(property, index).boolValue = value;
		}

		/// <summary>
		/// Insert an new element to the serialized property array.
		/// </summary>
		public static void InsertArrayElementAtIndex(this SerializedProperty property, int index, Rect value)
		{
			InsertArrayElementAtIndex(property, index).rectValue = value;
		}

		/// <summary>
		/// Insert an new element to the serialized property array.
		/// </summary>
		public static void InsertArrayElementAtIndex(this SerializedProperty property, int index, Vector2 value)
		{
			InsertArrayElementAtIndex(property, index).vector2Value = value;
		}

		/// <summary>
		/// Insert an new element to the serialized property array.
		/// </summary>
		public static void InsertArrayElementAtIndex(this SerializedProperty property, int index, Vector3 value)
		{
			InsertArrayElementAtIndex(property, index).vector3Value = value;
		}

		/// <summary>
		/// Insert an new element to the serialized property array.
		/// </summary>
		public static void InsertArrayElementAtIndex(this SerializedProperty property, int index, Vector4 value)
		{
			InsertArrayElementAtIndex(property, index).vector4Value = value;
		}

		/// <summary>
		/// Insert an new element to the serialized property array.
		/// </summary>
		public static void InsertArrayElementAtIndex(this SerializedProperty property, int index, Color value)
		{
			InsertArrayElementAtIndex(property, index).colorValue = value;
		}

		/// <summary>
		/// Insert an new element to the serialized property array.
		/// </summary>
		public static void InsertArrayElementAtIndex(this SerializedProperty property, int index, UnityEngine.Object obj)
		{
			InsertArrayElementAtIndex(property, index).objectReferenceValue = obj;
		}

		/// <summary>
		/// Insert an new element to the serialized property array.
		/// </summary>
		public static void InsertArrayElementAtIndex(this SerializedProperty property, int index, Enum value)
		{
			InsertArrayElementAtIndex(property, index).intValue = Convert.ToInt32(value);
		}

		/// <summary>
		/// Insert an new element to the serialized property array.
		/// </summary>
		public static void InsertArrayElementAtIndex(this SerializedProperty property, int index, AnimationCurve value)
		{
			InsertArrayElementAtIndex(property, index).animationCurveValue = value;
		}

		/// <summary>
		/// Insert an new element to the serialized property array.
		/// </summary>
		public static void InsertArrayElementAtIndex(this SerializedProperty property, int index, Bounds value)
		{
			InsertArrayElementAtIndex(property, index).boundsValue = value;
		}

		/// <summary>
		/// Insert an new element to the serialized property array.
		/// </summary>
		public static void InsertArrayElementAtIndex(this SerializedProperty property, int index, Quaternion value)
		{
			InsertArrayElementAtIndex(property, index).quaternionValue = value;
		}
		#endregion
		
		
		/// <summary>
		/// Returns enum array display names of the enum property.
		/// </summary>
		public static string[] EnumDisplayNames(this SerializedProperty property)
		{
			// Returns an empty array when the property has no enum names. Each name is passed
			// through StringUtils.SplitCamelCase at the same index, so positions match
			// enumValueIndex.
			if(property.enumNames == null || property.enumNames.Length == 0) return new string[0];
			
			var count = property.enumNames.Length;
			var displayNames = new string[count];
			
			for(int i = 0; i < count; i ++) displayNames[i] = StringUtils.SplitCamelCase(property.enumNames[i]);
			
			return displayNames;
		}
		
		/// <summary>
		/// Clamps the value of a floating point property.
		/// </summary>
		/// <returns>Whether the value was clamped or not.</returns>
		public static bool ClampValue(this SerializedProperty property, float min = 0f)
		{
			if(property != null)
			{
				// This sets only a lower bound, with a default of 0. For example, -2.5 becomes 0
				// and true is returned, while values above min are untouched.
				if(property.floatValue < min)
				{
					property.floatValue = min;
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Clamps the value of a floating point property.
		/// </summary>
		public static void ClampValue(this SerializedProperty property, float min, float max)
		{
			if(property != null)
			{
				property.floatValue = Mathf.Clamp(property.floatValue, min, max);
			}
		}
		
		/// <summary>
		/// Clamps the value of a integer point property.
		/// </summary>
		/// <returns>Whether the value was clamped or not.</returns>
		public static bool ClampValue(this SerializedProperty property, int min)
		{
			if(property != null)
			{
				// Float properties are routed to the float overload so an int bound can be used on
				// float fields. Any other type is treated as an int.
				if(property.propertyType == SerializedPropertyType.Float)
				{
					return property.ClampValue((float)min);
				}
				else if(property.intValue < min)
				{
					property.intValue = min;
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Clamps the value of a integer point property.
		/// </summary>
		public static void ClampValue(this SerializedProperty property, int min, int max)
		{
			if(property != null)
			{
				if(property.propertyType == SerializedPropertyType.Float)
				{
					property.ClampValue((float)min, (float)max);
				}
				else
				{
					// Mathf.Clamp writes back even when the value is already in range, so this
					// overload reports nothing.
					property.intValue = Mathf.Clamp(property.intValue, min, max);
				}
			}
		}
		
		/// <summary>
		/// Clamps the value of a vector 2 property.
		/// </summary>
		/// <returns>Whether the value was clamped or not.</returns>
		public static bool ClampValue(this SerializedProperty property, Vector2 min)
		{
			bool clamped = false;
			
			if(property != null)
			{
				Vector2 value = property.vector2Value;
				
				// The vector is written back only if a component changed, and each component is
				// checked on its own.
				if(value.x < min.x) { value.x = min.x; clamped = true; }
				if(value.y < min.y) { value.y = min.y; clamped = true; }
				if(clamped) property.vector2Value = value;
			}
			
			return clamped;
		}
		
		/// <summary>
		/// Clamps the value of a vector 2 property.
		/// </summary>
		/// <returns>Whether the value was clamped or not.</returns>
		public static bool ClampValue(this SerializedProperty property, Vector2 min, Vector2 max)
		{
			// The lower bound is applied and written first. Its result is re-read below so the
			// upper bound sees it. If min.x is 5, max.x is 2 and x is 0, x becomes 5 and then 2,
			// so the upper bound wins.
			bool clamped = property.ClampValue(min);
			
			if(property != null)
			{
				Vector2 value = property.vector2Value;
				
				if(value.x > max.x) { value.x = max.x; clamped = true; }
				if(value.y > max.y) { value.y = max.y; clamped = true; }
				// The flag carries over from the lower-bound step, so the value is written again
				// whenever either step clamped.
				if(clamped) property.vector2Value = value;
			}
			
			return clamped;
		}
		
		/// <summary>
		/// Clamps the value of a vector 3 property.
		/// </summary>
		/// <returns>Whether the value was clamped or not.</returns>
		public static bool ClampValue(this SerializedProperty property, Vector3 min)
		{
			bool clamped = false;
			
			if(property != null)
			{
				Vector3 value = property.vector3Value;
				
				if(value.x < min.x) { value.x = min.x; clamped = true; }
				if(value.y < min.y) { value.y = min.y; clamped = true; }
				if(value.z < min.z) { value.z = min.z; clamped = true; }
				if(clamped) property.vector3Value = value;
			}
			
			return clamped;
		}
		
		/// <summary>
		/// Clamps the value of a vector 3 property.
		/// </summary>
		/// <returns>Whether the value was clamped or not.</returns>
		public static bool ClampValue(this SerializedProperty property, Vector3 min, Vector3 max)
		{
			// Same order as the Vector2 version: lower bound first, then upper, with the upper
			// bound winning when min exceeds max.
			bool clamped = property.ClampValue(min);
			
			if(property != null)
			{
				Vector3 value = property.vector3Value;
				
				if(value.x > max.x) { value.x = max.x; clamped = true; }
				if(value.y > max.y) { value.y = max.y; clamped = true; }
				if(value.z > max.z) { value.z = max.z; clamped = true; }
				if(clamped) property.vector3Value = value;
			}
			
			return clamped;
		}
		
		/// <summary>
		/// Returns wether the property has the specific attribute.
		/// </summary>
		public static bool HasAttribute(this SerializedProperty property, Type type)
		{
			if(property == null) return false;
			
			// Get the target of the serialiezd object
			var target = property.serializedObject.targetObject;
			if(target == null) return false;
			
			// Get the type of the target
			var targetType = target.GetType();
			if(targetType == null) return false;
			
			// Get the field of the type based on the name of the property
			var field = targetType.GetField(property.name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if(field == null) return false;
			
			var customAttributes = field.GetCustomAttributes(true);
			
			for(int i = 0; i < customAttributes.Length; i++)
			{
				// Exact type comparison, so subclasses of the requested attribute type do not
				// count.
				if(customAttributes[i].GetType() == type) return true;
			}
			
			return false;
		}

		/// <summary>
		/// Returns wether the property has the TextArea attribute.
		/// </summary>
		public static bool HasTextAreaAttribute(this SerializedProperty property)
		{
			return property.HasAttribute(typeof(TextAreaAttribute));
		}
		
		/// <summary>
		/// Removes all the null values in the array.
		/// </summary>
		/// <returns>How many values were removed.</returns>
		public static int PurgeNulls(this SerializedProperty property)
		{
			if(property == null) return 0;
			// Only Generic (array) properties are scanned.
			if(property.propertyType != SerializedPropertyType.Generic) return property.arraySize;
			
			var arraySize = property.arraySize;
			var purged = 0;
			
			for(int i = 0; i < arraySize; i++)
			{
				if(property.GetArrayElementAtIndex(i).objectReferenceValue == null)
				{
					// Decrementing both i and the size keeps the loop on the slot that now holds
					// the next element. For [a, null, null, b], index 1 is removed twice, giving
					// [a, b] and 2 purged.
					property.RemoveArrayElementAtIndex(i--); arraySize --;
                    purged ++;
				}
			}
			
			return purged;
		}
	}
}
