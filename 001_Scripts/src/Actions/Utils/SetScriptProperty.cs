/*
 * Assigns a value to a public field or property of a script, found by name at run time through
 * reflection. OnExecute resolves the target and the member name, tries a field first and only then
 * a writable property. It then picks which inherited typed value to write from the member's
 * DataType. The static GetField and GetProperty helpers return a member only when its DataType
 * equals the one asked for. Each static Execute overload uses these helpers to write a value of
 * its own C# type from code. A name that matches nothing, or a type with no matching case, leaves
 * the target unchanged.
 */
using System;
using System.Reflection;

using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// <para>Sets the value of a public property script.</para>
	/// </summary>
	[AddComponentMenu("")]
	[Help("en", "Sets the value of the specified script variable using Reflection.")]
	[Help("es", "Establece el valor de la variable de script especificada usando Reflection.")]
	public sealed class SetScriptProperty : ValueAction
	{
		[SerializeField] private MonoBehaviour		_target;
		[SerializeField] private Variable			_targetVar;
		/// <summary>
		/// Matched case-sensitively against the public members of the target's runtime type,
		/// inherited ones included.
		/// </summary>
		[SerializeField] private string				_property;
		[SerializeField] private Variable			_propertyVar;

		protected override void OnExecute()
		{
			// The as cast turns any result that is not a MonoBehaviour into null, and a null
			// target or a null name ends the action before any lookup.
			var target = _targetVar.GetValue(_target) as MonoBehaviour; if(target == null) return;
			var propertyName = _propertyVar.GetValue(_property, null); if(propertyName == null) return;

			// Fields win: a property is looked up only when no public field has this name.
			var fieldInfo = target.GetType().GetField(propertyName);
			if (fieldInfo != null)
			{
				// Exceptions from SetValue, such as ArgumentException when the value cannot be
				// stored in the member's type, are caught and thrown again, so they still reach
				// the caller.
				try
				{
					var fieldType = fieldInfo.FieldType;
					// ToDataType maps the member's declared type to a DataType, and the case it
					// selects decides which inherited value is written; a DataType with no case
					// here writes nothing.
					switch (fieldType.ToDataType())
					{
					case DataType.String:		fieldInfo.SetValue(target, stringValue);							break;
					case DataType.Integer:		fieldInfo.SetValue(target, intValue);								break;
					case DataType.Float:		fieldInfo.SetValue(target, floatValue);								break;
					case DataType.Boolean:		fieldInfo.SetValue(target, boolValue);								break;
					case DataType.Vector2:		fieldInfo.SetValue(target, vector2Value);							break;
					case DataType.Vector3:		fieldInfo.SetValue(target, vector3Value);							break;
					case DataType.Vector4:		fieldInfo.SetValue(target, vector4Value);							break;
					case DataType.Rect:			fieldInfo.SetValue(target, rectValue);								break;
					case DataType.Color:		fieldInfo.SetValue(target, colorValue);								break;
					// The value is written only when the member's type derives from
					// UnityEngine.Object; any other type mapped to Object is skipped without
					// error.
					case DataType.Object:		if(typeof(UnityEngine.Object).IsAssignableFrom(fieldInfo.FieldType))
													fieldInfo.SetValue(target, objectValue);													break;
					// Enum.ToObject converts enumIntValue to the member's own enum type. With enum
					// Mode { Off = 0, On = 1 } and enumIntValue 1, the member becomes Mode.On; an
					// integer with no named member is still stored as that number.
					case DataType.Enum:			fieldInfo.SetValue(target, (Enum) Enum.ToObject(fieldType, enumIntValue));	break;
					case DataType.AnimationCurve: fieldInfo.SetValue(target, animationCurveValue);					break;
					case DataType.Bounds:		fieldInfo.SetValue(target, boundsValue);							break;
					case DataType.Quaternion:	fieldInfo.SetValue(target, quaternionValue);						break;
					}
				}
				catch(Exception exc) { throw exc; }
			}
			else
			{
				// Properties without a setter fail CanWrite and are left alone without error, as
				// is a name that matches neither a field nor a property.
				var propertyInfo = target.GetType().GetProperty(propertyName);
				if (propertyInfo != null && propertyInfo.CanWrite)
				{
					// A setter that throws surfaces from PropertyInfo.SetValue as
					// TargetInvocationException, which is rethrown like the field case.
					try
					{
						var propertyType = propertyInfo.PropertyType;
						switch (propertyType.ToDataType())
						{
						case DataType.String:		propertyInfo.SetValue(target, stringValue, null);							break;
						case DataType.Integer:		propertyInfo.SetValue(target, intValue, null);								break;
						case DataType.Float:		propertyInfo.SetValue(target, floatValue, null);							break;
						case DataType.Boolean:		propertyInfo.SetValue(target, boolValue, null);								break;
						case DataType.Vector2:		propertyInfo.SetValue(target, vector2Value, null);							break;
						case DataType.Vector3:		propertyInfo.SetValue(target, vector3Value, null);							break;
						case DataType.Vector4:		propertyInfo.SetValue(target, vector4Value, null);							break;
						case DataType.Rect:			propertyInfo.SetValue(target, rectValue, null);								break;
						case DataType.Color:		propertyInfo.SetValue(target, colorValue, null);							break;
						case DataType.Object:		if(typeof(UnityEngine.Object).IsAssignableFrom(propertyInfo.PropertyType))
														propertyInfo.SetValue(target, objectValue, null);					break;
						case DataType.Enum:			propertyInfo.SetValue(target, (Enum) Enum.ToObject(propertyType, enumIntValue), null); break;
						case DataType.AnimationCurve: propertyInfo.SetValue(target, animationCurveValue, null);					break;
						case DataType.Bounds:		propertyInfo.SetValue(target, boundsValue, null);							break;
						case DataType.Quaternion:	propertyInfo.SetValue(target, quaternionValue, null);						break;
						}
					}
					catch(Exception exc) { throw exc; }
				}
			}
		}

		/// <summary>
		/// Returns the public field only when its DataType equals dataType; a null target, a null
		/// name, a missing field or a different DataType all give null.
		/// </summary>
		private static FieldInfo GetField(MonoBehaviour target, string propertyName, DataType dataType)
		{
			if(target == null) return null;
			if(propertyName == null) return null;

			var fieldInfo = target.GetType().GetField(propertyName);
			if(fieldInfo == null) return null;

			var fieldType = fieldInfo.FieldType;
			if(fieldType.ToDataType() != dataType) return null;

			return fieldInfo;
		}

		/// <summary>
		/// Same checks as GetField, plus a required setter, so a read-only property gives null.
		/// </summary>
		private static PropertyInfo GetProperty(MonoBehaviour target, string propertyName, DataType dataType)
		{
			if(target == null) return null;
			if(propertyName == null) return null;

			var propertyInfo = target.GetType().GetProperty(propertyName);
			if(propertyInfo == null || !propertyInfo.CanWrite) return null;

			var propertyType = propertyInfo.PropertyType;
			if(propertyType.ToDataType() != dataType) return null;

			return propertyInfo;
		}

		/// <summary>
		/// Writes from code without an action instance: the field is tried first, then the
		/// property, and either must map to DataType.String; with no match nothing is written and
		/// nothing is thrown.
		/// </summary>
		public static void Execute(MonoBehaviour target, string propertyName, string value)
		{
			var dataType = DataType.String;
			var fieldInfo = GetField(target, propertyName, dataType);
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(target, value);
			}
			else
			{
				var propertyInfo = GetProperty(target, propertyName, dataType);
				if (propertyInfo != null)
					propertyInfo.SetValue(target, value, null);
			}
		}

		/// <summary>
		/// Matching is by DataType with no widening. Execute(target, "speed", 3) against a float
		/// field speed finds the field, sees Float instead of Integer, finds no property of that
		/// name and writes nothing.
		/// </summary>
		public static void Execute(MonoBehaviour target, string propertyName, int value)
		{
			var dataType = DataType.Integer;
			var fieldInfo = GetField(target, propertyName, dataType);
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(target, value);
			}
			else
			{
				var propertyInfo = GetProperty(target, propertyName, dataType);
				if (propertyInfo != null)
					propertyInfo.SetValue(target, value, null);
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, float value)
		{
			var dataType = DataType.Float;
			var fieldInfo = GetField(target, propertyName, dataType);
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(target, value);
			}
			else
			{
				var propertyInfo = GetProperty(target, propertyName, dataType);
				if (propertyInfo != null)
					propertyInfo.SetValue(target, value, null);
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, bool value)
		{
			var dataType = DataType.Boolean;
			var fieldInfo = GetField(target, propertyName, dataType);
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(target, value);
			}
			else
			{
				var propertyInfo = GetProperty(target, propertyName, dataType);
				if (propertyInfo != null)
					propertyInfo.SetValue(target, value, null);
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, Vector2 value)
		{
			var dataType = DataType.Vector2;
			var fieldInfo = GetField(target, propertyName, dataType);
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(target, value);
			}
			else
			{
				var propertyInfo = GetProperty(target, propertyName, dataType);
				if (propertyInfo != null)
					propertyInfo.SetValue(target, value, null);
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, Vector3 value)
		{
			var dataType = DataType.Vector3;
			var fieldInfo = GetField(target, propertyName, dataType);
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(target, value);
			}
			else
			{
				var propertyInfo = GetProperty(target, propertyName, dataType);
				if (propertyInfo != null)
					propertyInfo.SetValue(target, value, null);
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, Vector4 value)
		{
			var dataType = DataType.Vector4;
			var fieldInfo = GetField(target, propertyName, dataType);
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(target, value);
			}
			else
			{
				var propertyInfo = GetProperty(target, propertyName, dataType);
				if (propertyInfo != null)
					propertyInfo.SetValue(target, value, null);
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, Rect value)
		{
			var dataType = DataType.Rect;
			var fieldInfo = GetField(target, propertyName, dataType);
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(target, value);
			}
			else
			{
				var propertyInfo = GetProperty(target, propertyName, dataType);
				if (propertyInfo != null)
					propertyInfo.SetValue(target, value, null);
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, Color value)
		{
			var dataType = DataType.Color;
			var fieldInfo = GetField(target, propertyName, dataType);
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(target, value);
			}
			else
			{
				var propertyInfo = GetProperty(target, propertyName, dataType);
				if (propertyInfo != null)
					propertyInfo.SetValue(target, value, null);
			}
		}

		/// <summary>
		/// Only the DataType is checked here, so a value whose type the member cannot hold makes
		/// SetValue throw ArgumentException to the caller.
		/// </summary>
		public static void Execute(MonoBehaviour target, string propertyName, UnityEngine.Object value)
		{
			var dataType = DataType.Object;
			var fieldInfo = GetField(target, propertyName, dataType);
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(target, value);
			}
			else
			{
				var propertyInfo = GetProperty(target, propertyName, dataType);
				if (propertyInfo != null)
					propertyInfo.SetValue(target, value, null);
			}
		}

		/// <summary>
		/// The boxed enum is stored as is, so its enum type must be the member's own; a value of
		/// another enum type makes SetValue throw ArgumentException.
		/// </summary>
		public static void Execute(MonoBehaviour target, string propertyName, Enum value)
		{
			var dataType = DataType.Enum;
			var fieldInfo = GetField(target, propertyName, dataType);
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(target, value);
			}
			else
			{
				var propertyInfo = GetProperty(target, propertyName, dataType);
				if (propertyInfo != null)
					propertyInfo.SetValue(target, value, null);
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, AnimationCurve value)
		{
			var dataType = DataType.AnimationCurve;
			var fieldInfo = GetField(target, propertyName, dataType);
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(target, value);
			}
			else
			{
				var propertyInfo = GetProperty(target, propertyName, dataType);
				if (propertyInfo != null)
					propertyInfo.SetValue(target, value, null);
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, Bounds value)
		{
			var dataType = DataType.Bounds;
			var fieldInfo = GetField(target, propertyName, dataType);
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(target, value);
			}
			else
			{
				var propertyInfo = GetProperty(target, propertyName, dataType);
				if (propertyInfo != null)
					propertyInfo.SetValue(target, value, null);
			}
		}

		/// <summary>
		/// As in every overload, a null target or a null name makes both helpers return null, so
		/// the call returns quietly without writing.
		/// </summary>
		public static void Execute(MonoBehaviour target, string propertyName, Quaternion value)
		{
			var dataType = DataType.Quaternion;
			var fieldInfo = GetField(target, propertyName, dataType);
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(target, value);
			}
			else
			{
				var propertyInfo = GetProperty(target, propertyName, dataType);
				if (propertyInfo != null)
					propertyInfo.SetValue(target, value, null);
			}
		}
	}
}
