using UnityEditor;
using System.Reflection;

namespace PelreLia
{
    /// <summary>
    /// Extends the SerializedObject class
    /// </summary>
	public static class SerializedObjectExt
	{
        /// <summary>
        /// Returns property of the serialized object.
        /// </summary>
		public static SerializedProperty GetProperty(this SerializedObject serializedObject, string propertyPath)
		{
			// Returns null for a null object instead of throwing.
			return (serializedObject == null)? null : serializedObject.FindProperty(propertyPath);
		}
		
		/// <summary>
        /// Returns a handy control name, usefull when working in the editor without windows,
        /// just using the custom editor for the selected object in the scene.
        /// </summary>
		public static string GetControlName(this SerializedObject serializedObject)
        {
            // The instance ID is unique among loaded objects for the editor session, so each
            // target gets a distinct name. A null object gives an empty string.
            return (serializedObject == null)? "" : serializedObject.targetObject.GetInstanceID() + "";
        }
		
		/// <summary>
        /// Copies properties raw values from block.
        /// </summary>
		public static void CopyPropertiesFromBlock(this SerializedObject serializedObject, Block block)
		{
			System.Type type = block.GetType();
			
			SerializedProperty property = serializedObject.GetIterator();
			// This enters the first visible property, which is then skipped. Next(false) moves to
			// siblings only, so nested children are never copied.
			property.NextVisible(true);
			
			while(property.Next(false))
			{
				if(property.name == "container") continue;
				
				// GetField without flags finds only public fields, so non-public fields are
				// skipped. A field whose type does not match the cast below throws
				// InvalidCastException.
				FieldInfo field = type.GetField(property.name);
				if(field == null || !field.IsPublic) continue;
				
				switch(property.propertyType)
				{
					// Convert.ToInt64 accepts any integral field type, while the Enum case's
					// Convert.ToInt32 throws OverflowException for values outside the int range.
					// Property types not listed keep their current value.
					case SerializedPropertyType.Integer:	property.longValue = System.Convert.ToInt64(field.GetValue(block)); break;
					case SerializedPropertyType.Boolean:	property.boolValue = (bool)field.GetValue(block); break;
					case SerializedPropertyType.Float:		property.doubleValue = System.Convert.ToDouble(field.GetValue(block)); break;
					case SerializedPropertyType.String:		property.stringValue = (string)field.GetValue(block); break;
					case SerializedPropertyType.Color:		property.colorValue = (UnityEngine.Color)field.GetValue(block); break;
					case SerializedPropertyType.ObjectReference:	property.objectReferenceValue = (UnityEngine.Object)field.GetValue(block); break;
					case SerializedPropertyType.Enum:	property.intValue = System.Convert.ToInt32(field.GetValue(block)); break;
					case SerializedPropertyType.Vector2:	property.vector2Value = (UnityEngine.Vector2)field.GetValue(block); break;
					case SerializedPropertyType.Vector3:	property.vector3Value = (UnityEngine.Vector3)field.GetValue(block); break;
					case SerializedPropertyType.Vector4:	property.vector4Value = (UnityEngine.Vector4)field.GetValue(block); break;
					case SerializedPropertyType.Rect:		property.rectValue = (UnityEngine.Rect)field.GetValue(block); break;
					case SerializedPropertyType.AnimationCurve:		property.animationCurveValue = (UnityEngine.AnimationCurve)field.GetValue(block); break;
					case SerializedPropertyType.Quaternion:		property.quaternionValue = (UnityEngine.Quaternion)field.GetValue(block); break;
					case SerializedPropertyType.Bounds:		property.boundsValue = (UnityEngine.Bounds)field.GetValue(block); break;
				}
			}
		}
		
		/// <summary>
        /// Copies properties raw values from other serialized object.
        /// </summary>
		public static void CopyPropertiesFrom(this SerializedObject serializedObject, SerializedObject serializedOther)
		{
			SerializedProperty property = serializedOther.GetIterator();
			// This first call only positions the iterator. Copying starts from the property after
			// it, and Next(true) then descends into children, so both parents and their children
			// are copied.
			property.Next(true);
			
			while(property.Next(true)) serializedObject.CopyFromSerializedProperty(property);
		}
		
		/// <summary>
        /// Saves the modified properties in the serialized object.
        /// </summary>
		public static bool Save(this SerializedObject serializedObject)
		{
			// Returns false for a null object, otherwise whether ApplyModifiedProperties reported
			// changes.
			return (serializedObject == null)? false : serializedObject.ApplyModifiedProperties();
		}
		
		/// <summary>
        /// Forces to update the properties of the serialized object.
        /// </summary>
		public static void Refresh(this SerializedObject serializedObject)
		{
			if(serializedObject != null) serializedObject.Update();
		}
		
		/// <summary>
        /// Returns the number of visible properties in the serialized object.
        /// </summary>
		public static int GetVisiblePropertiesCount(this SerializedObject serializedObject)
		{
			// There is no null guard, unlike Save and Refresh, so a null object throws
			// NullReferenceException.
			SerializedProperty property = serializedObject.GetIterator();
            property.NextVisible(true); // Expand first child.
			return property.CountRemaining();
		}
	}
}
