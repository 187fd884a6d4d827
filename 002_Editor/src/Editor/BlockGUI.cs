/*
 * Draws Unity Editor inspector controls for the serialized properties of blocks and writes each
 * edited value back into its property. Most overloads switch on the property's
 * SerializedPropertyType and hand the value to a matching field drawer. The overloads that take a
 * variableProperty pass the bound Variable to that drawer and afterwards copy Control.variable
 * back into variableProperty. The popup-label methods draw a tinted popup over a row's label area
 * and then give the row rect to Control.SetRectForNextControl, so the next control lands in the
 * same row. The string-label overloads share one static GUIContent, _label, whose text each of
 * them overwrites.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEditor;

namespace PelreLia {

	public static class BlockGUI {

		/// <summary>
		/// Created lazily by SetupPopupLabelStyles, so it stays null until the first popup label is
		/// drawn; every PopupLabel overload calls that setup before using it.
		/// </summary>
		private static GUIStyle _popupBackStyle;
		private static GUIStyle _popupTextStyle;
		/// <summary>
		/// Kept between shader popups and created only once; ShaderPopup sets its context to the
		/// calling editor each time the menu opens.
		/// </summary>
		private static MenuCommand _menuCommand;
		/// <summary>
		/// Set to the property whose shader menu was last opened, and left set after ShaderPopup
		/// returns, because the menu is shown outside this call.
		/// </summary>
		internal static SerializedProperty _shaderProperty;
		/// <summary>
		/// Shared label content for the overloads that take plain text. Each of those calls
		/// replaces its text, so a label built from it must be used before the next such call.
		/// </summary>
		private static GUIContent _label = new GUIContent();

		/// <summary>
		/// Draws a block output separator field with the given id and data type.
		/// </summary>
		public static void OutputSeparator( string id, DataType dataType, Type type, string typeSuffix = "" ) {
			// The 3-pixel space above the output label is taken back after it with a negative
			// space, so the next control is pulled up by the same amount.
			BaseGUI.Space( 3 );
			// A given type wins over the data type: with type null and some DataType value D, the
			// label is D's enum name followed by typeSuffix.
			string typeLabel = type != null ? TypeUtils.GetNiceName( type ) : dataType.ToString();
			BaseGUI.OutputLabel( id, typeLabel + typeSuffix );
			BaseGUI.Space( -3 );
		}

#region MANUAL PROPERTY FIELDS

		/// <summary>
		/// Draws a dynamic property field that draws a Inspector field for the corresponding serialized property type.
		/// An optional array of options can be passed for 'enum' and 'mask' serialized properties.
		/// </summary>
		public static void PropertyField( string controlName, SerializedProperty property, GUIContent label, Type valueType, string[] options = null ) {
			// Prefab overrides are drawn in bold by every drawer below.
			bool bold = property.prefabOverride;
			switch( property.propertyType ) {

			case SerializedPropertyType.String:
#pragma warning disable 618
				property.stringValue = TextField.Draw( controlName, label, property.stringValue, bold );
				break;

			case SerializedPropertyType.Integer:
				// An integer property backed by an enum type is drawn as a mask field. When no
				// options are passed, the enum's own names are used as its options.
				if( valueType != null && valueType.IsEnum ) {
					if( options == null ) {
						options = EnumUtils.EnumToStringArray( valueType, false );
					}
					property.intValue = MaskField.Draw( controlName, label, property.intValue, options, bold );
				} else {
					property.intValue = IntField.Draw( controlName, label, property.intValue, bold );
				}
				break;

			case SerializedPropertyType.Boolean:
				property.boolValue = ToggleField.Draw( controlName, label, property.boolValue, bold );
				break;

			case SerializedPropertyType.Float:
				property.floatValue = FloatField.Draw( controlName, label, property.floatValue, bold );
				break;

			case SerializedPropertyType.Color:
				property.colorValue = ColorField.Draw( controlName, label, property.colorValue, bold );
				break;

			case SerializedPropertyType.ObjectReference:
				property.objectReferenceValue = PelreLia.ObjectField.Draw( controlName, label, property.objectReferenceValue, valueType, bold );
				break;

			case SerializedPropertyType.Enum:
				// The 18-pixel right indent is added only for this drawer and taken off right
				// after, so later controls keep their full width.
				Control.rightIndent += 18;
				property.enumValueIndex = EnumField.Draw( controlName, label, property.enumValueIndex, property.enumDisplayNames, bold, false );
				Control.rightIndent -= 18;
				break;

			case SerializedPropertyType.Vector2:
				property.vector2Value = Vector2Field.Draw( controlName, label, property.vector2Value, bold );
				break;

			case SerializedPropertyType.Vector3:
				property.vector3Value = Vector3Field.Draw( controlName, label, property.vector3Value, bold );
				break;

			case SerializedPropertyType.Rect:
				property.rectValue = RectField.Draw( controlName, label, property.rectValue, bold );
				break;

			case SerializedPropertyType.LayerMask:
				Control.rightIndent += 18;
				// The drawer receives the property itself rather than a value, so any write to it
				// happens inside that call.
				LayerMaskField.Draw( controlName, label, property );
				Control.rightIndent -= 18;
				break;

			case SerializedPropertyType.Bounds:
				property.boundsValue = BoundsField.Draw( controlName, label, property.boundsValue, bold );
				break;

			case SerializedPropertyType.Quaternion:
				// A quaternion is edited as a Vector4 of x, y, z and w.
				var quat = property.quaternionValue;
				var quat4 = new Vector4( quat.x, quat.y, quat.z, quat.w );
				var quat42 = Vector4Field.Draw( controlName, label, quat4, bold );
				// The value is written back only when a component changed. An untouched (0,0,0,1)
				// is not reassigned, so the property is not touched on frames with no edit.
				if( quat42 != quat4 ) {
					property.quaternionValue = new Quaternion( quat42.x, quat42.y, quat42.z, quat42.w );
				}
				break;

			case SerializedPropertyType.Vector4:
				property.vector4Value = Vector4Field.Draw( controlName, label, property.vector4Value, bold );
				break;

			case SerializedPropertyType.AnimationCurve:
				property.animationCurveValue = CurveField.Draw( controlName, label, property.animationCurveValue, bold );
				break;
			}
		}


		public static void PropertyField( string controlName, SerializedProperty property, GUIContent label ) {
			// The cast to Type selects this overload's Type parameter. A bare null in this
			// position would also fit overloads that take a variableProperty or an options array.
			PropertyField( controlName, property, label, (Type)null, null );
		}

		public static void PropertyField<T>( string controlName, SerializedProperty property, GUIContent label ) {
			PropertyField( controlName, property, label, typeof( T ), null );
		}


		public static void PropertyField( string controlName, SerializedProperty property, GUIContent label, ToggleType toggleType ) {
			// Only boolean properties draw here. The toggle type selects the popup, toggle or
			// left-toggle drawer, and any other property type draws nothing.
			bool bold = property.prefabOverride;
			switch( property.propertyType ) {

			case SerializedPropertyType.Boolean:
				switch( toggleType ) {
				case ToggleType.Popup:
					property.boolValue = BoolField.Draw( controlName, label, property.boolValue, bold );
					break;
				case ToggleType.Toggle:
					property.boolValue = ToggleField.Draw( controlName, label, property.boolValue, bold );
					break;
				case ToggleType.LeftToggle:
					property.boolValue = LeftToggleField.Draw( controlName, label, property.boolValue, bold );
					break;
				}
				break;
			}
		}



		/// <summary>
		/// Draws a dynamic property field that draws a Inspector field for the corresponding serialized 
		/// enum or integer property type based on the 'valueType' type given.
		/// An optional array of options can be passed for enum and mask serialized properties.
		/// </summary>
		public static void PropertyField( string controlName, SerializedProperty property, GUIContent label, Type valueType, EnumPopupType enumPopupType ) {
			bool bold = property.prefabOverride;
			bool showMask = enumPopupType == EnumPopupType.BitMask;
			switch( property.propertyType ) {

			case SerializedPropertyType.Integer:
				// The stored int is boxed as a member of valueType, drawn, and converted back with
				// Convert.ToInt32. With a stored value of 2, the control shows the member whose
				// value is 2 and stores the chosen member's number. valueType must be an enum
				// type, because Enum.ToObject throws otherwise.
				property.intValue = Convert.ToInt32( EnumField.Draw( controlName, label, (Enum)Enum.ToObject( valueType, property.intValue ), bold, showMask ) );
				break;

			case SerializedPropertyType.Enum:
				// In Unity, negative serialized enum values trigger exceptions when drawing the Editor Inspector, so we need to force it to zero.
				// Unity created a system where enum indexes (for _everything_) start by zero.
				// This means that we cannot have negative indexes in Unity, thus making it impossible to support listing 'groups' and 'separators'
				// in .NET built-in enum structures from Unity Editor.
				// Still, we can 'override' this limitation by ourselves by creating our own structures similar to .NET ones so that we can
				// add support for groups and separators inside the Editor in a 'standard' or 'transparent' way for both enum and masks.
				if( !showMask ) {
					// For example, with three enum names, a stored index of 5 or -1 is reset to 0
					// before drawing. Mask mode skips this reset.
					if( property.enumValueIndex < 0 || property.enumValueIndex >= property.enumNames.Length ) {
						property.enumValueIndex = 0;
					}
				}
				// The stored index is what Enum.ToObject receives as the member's numeric value.
				property.enumValueIndex = Convert.ToInt32( EnumField.Draw( controlName, label, (Enum)Enum.ToObject( valueType, property.enumValueIndex ), bold, showMask ) );
				break;
			}
		}

		public static void PropertyField<T>( string controlName, SerializedProperty property, GUIContent label, EnumPopupType enumPopupType ) {
			PropertyField( controlName, property, label, typeof( T ), enumPopupType );
		}



		public static void PropertyField( string controlName, SerializedProperty property, GUIContent label, string[] options, EnumPopupType enumPopupType ) {
			// The extra right indent covers the whole switch and is removed at the end of the
			// method.
			Control.rightIndent += 18;
			bool showMask = enumPopupType == EnumPopupType.BitMask;
			switch( property.propertyType ) {

			case SerializedPropertyType.Integer:
				property.intValue = EnumField.Draw( controlName, label, property.intValue, options, property.prefabOverride, showMask );
				break;

			case SerializedPropertyType.Enum:
				// In Unity, negative serialized enum values trigger exceptions when drawing the Editor Inspector, so we need to force it to zero.
				// Unity created a system where enum indexes (for _everything_) start by zero.
				// This means that we cannot have negative indexes in Unity, thus making it impossible to support listing 'groups' and 'separators'
				// in .NET built-in enum structures from Unity Editor.
				// Still, we can 'override' this limitation by ourselves by creating our own structures similar to .NET ones so that we can
				// add support for groups and separators inside the Editor in a 'standard' or 'transparent' way for both enum and masks.
				if( !showMask ) {
					// The index is clamped into the options range from both ends. With four
					// options, -2 becomes 0 and 7 becomes 3.
					if( property.enumValueIndex < 0 ) {
						property.enumValueIndex = 0;
					}
					if( property.enumValueIndex >= options.Length ) {
						property.enumValueIndex = options.Length - 1;
					}
				}
				property.enumValueIndex = EnumField.Draw( controlName, label, property.enumValueIndex, options, property.prefabOverride, showMask );
				break;
			}
			Control.rightIndent -= 18;
		}

		public static void PropertyField( string controlName, SerializedProperty property, GUIContent label, string[] options ) {
			PropertyField( controlName, property, label, options, EnumPopupType.Enum );
		}






		/// <summary>
		/// Draws the given serialized property with the corresponding property drawer.
		/// An array of properties names and an array of values indexes can be passed for 'enum' and 'mask' serialized properties.
		/// </summary>
		public static void DrawProperty( string controlName, SerializedProperty property, GUIContent label, string[] options, int[] values ) {
			// Forwards to the options-and-values overload in plain enum (non-mask) mode.
			PropertyField( controlName, property, label, options, values, EnumPopupType.Enum );
		}

		public static void PropertyField( string controlName, SerializedProperty property, GUIContent label, string[] options, int[] values, EnumPopupType enumPopupType ) {
			// This overload sets rightIndent to an absolute 18 and resets it to 0 at the end
			// instead of adding and subtracting. Any indent set by the caller is therefore
			// replaced, not kept.
			Control.rightIndent = 18;
			switch( property.propertyType ) {

			case SerializedPropertyType.Integer:
				property.intValue = EnumField.Draw( controlName, label, property.intValue, options, values, property.prefabOverride );
				break;

			case SerializedPropertyType.Enum:
				int selectedIndex = property.enumValueIndex;
				// The stored index is looked up among the allowed values. With values {0, 2, 5}
				// and a stored 3, no entry matches, so -1 is passed and nothing shows as selected.
				int valueIndex = ArrayUtility.IndexOf( values, property.enumValueIndex );
				if( valueIndex < 0 ) {
					selectedIndex = -1;
				}
				int val = EnumField.Draw( controlName, label, selectedIndex, options, values, property.prefabOverride );
				// A negative result means no selection, so the stored index is kept. It is
				// overwritten only when the drawer returns a real value.
				if( val >= 0 ) {
					property.enumValueIndex = val;
				}
				break;
			}
			Control.rightIndent = 0;
		}
#endregion


#region MANUAL VARIABLEPROPERTY FIELDS


		/// <summary>
		/// Draws a property field for the input type given the corresponding serialized property type.
		/// Also draws the respective variable field next to the property with an 'indirect bind' toggle button (if a variableProperty is given).
		/// </summary>
		public static void PropertyField( string controlName, SerializedProperty property, GUIContent label, SerializedProperty variableProperty, Type valueType = null, string[] options = null ) {
			bool bold = property.prefabOverride;
			// A missing binding, or an object that is not a Variable, gives null, and the drawers
			// then draw the plain field.
			var variable = variableProperty.objectReferenceValue as Variable;
			// The field turns bold when either the value or its variable binding is a prefab
			// override.
			bold |= variableProperty.prefabOverride;
			switch( property.propertyType ) {

			case SerializedPropertyType.String:
#pragma warning disable 618
				property.stringValue = TextField.Draw( controlName, label, property.stringValue, bold, variable );
				// Each case ends by storing Control.variable back into the binding property, so
				// the binding picked during the draw is saved along with the value.
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case SerializedPropertyType.Integer:
				if( valueType != null && valueType.IsEnum ) {
					if( options == null ) {
						options = EnumUtils.EnumToStringArray( valueType, false );
					}
					property.intValue = MaskField.Draw( controlName, label, property.intValue, options, bold, variable );
				} else {
					property.intValue = IntField.Draw( controlName, label, property.intValue, bold, variable );
				}
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case SerializedPropertyType.Boolean:
				property.boolValue = ToggleField.Draw( controlName, label, property.boolValue, bold, variable );
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case SerializedPropertyType.Float:
				property.floatValue = FloatField.Draw( controlName, label, property.floatValue, bold, variable );
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case SerializedPropertyType.Color:
				property.colorValue = ColorField.Draw( controlName, label, property.colorValue, bold, variable );
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case SerializedPropertyType.ObjectReference:
				// Object references draw only when valueType is known. Without a type, neither the
				// value nor the binding is touched.
				if( valueType != null ) {
					property.objectReferenceValue = PelreLia.ObjectField.Draw( controlName, label, property.objectReferenceValue, valueType, bold, variable );
					variableProperty.objectReferenceValue = Control.variable;
				}
				break;

			case SerializedPropertyType.LayerMask:
				LayerMaskField.Draw( controlName, label, property, bold, variable );
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case SerializedPropertyType.Enum:
				// Mask enums draw no control in this case, but the binding is still written back
				// below.
				bool showMask = EnumUtils.IsMaskEnum( valueType );
				if( !showMask ) {
					// A negative index is raised to 0, and the raised value is used only by the
					// drawer that takes display names.
					int index = property.enumValueIndex < 0 ? 0 : property.enumValueIndex;
					if( valueType != null && valueType.IsEnum ) {
						property.enumValueIndex = Convert.ToInt32( EnumField.Draw( controlName, label, (Enum)Enum.ToObject( valueType, property.enumValueIndex ), bold, variable ) );
					} else {
						property.enumValueIndex = EnumField.Draw( controlName, label, index, property.enumDisplayNames, bold, variable );
					}
				}
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case SerializedPropertyType.Vector2:
				property.vector2Value = Vector2Field.Draw( controlName, label, property.vector2Value, bold, variable );
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case SerializedPropertyType.Vector3:
				property.vector3Value = Vector3Field.Draw( controlName, label, property.vector3Value, bold, variable );
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case SerializedPropertyType.Rect:
				property.rectValue = RectField.Draw( controlName, label, property.rectValue, bold, variable );
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case SerializedPropertyType.Bounds:
				property.boundsValue = BoundsField.Draw( controlName, label, property.boundsValue, bold, variable );
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case SerializedPropertyType.Quaternion:
				var quat = property.quaternionValue;
				var quat4 = new Vector4( quat.x, quat.y, quat.z, quat.w );
				var quat42 = Vector4Field.Draw( controlName, label, quat4, bold, variable );
				if( quat42 != quat4 ) {
					property.quaternionValue = new Quaternion( quat42.x, quat42.y, quat42.z, quat42.w );
				}
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case SerializedPropertyType.Vector4:
				property.vector4Value = Vector4Field.Draw( controlName, label, property.vector4Value, bold, variable );
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case SerializedPropertyType.AnimationCurve:
				property.animationCurveValue = CurveField.Draw( controlName, label, property.animationCurveValue, bold, variable );
				variableProperty.objectReferenceValue = Control.variable;
				break;

			// Character, Gradient and ArraySize properties are recognised but draw nothing, and
			// their bindings are left as they were.
			case SerializedPropertyType.Character:
				break;

			case SerializedPropertyType.Gradient:
				break;

			case SerializedPropertyType.ArraySize:
				break;
			}
		}

		public static void PropertyField<T>( string controlName, SerializedProperty property, GUIContent label, SerializedProperty variableProperty, string[] options=null ) {
			// typeof(T) supplies the value type, so callers can name an enum or object type
			// without writing typeof.
			PropertyField( controlName, property, label, variableProperty, typeof( T ), options );
		}



		public static void PropertyField( string controlName, SerializedProperty property, GUIContent label, SerializedProperty variableProperty, ToggleType toggleType ) {
			// Same three toggle styles as the overload without a variable, with the binding stored
			// back after the draw.
			bool bold = property.prefabOverride;
			var variable = variableProperty.objectReferenceValue as Variable;
			bold |= variableProperty.prefabOverride;
			switch( property.propertyType ) {

			case SerializedPropertyType.Boolean:
				switch( toggleType ) {
				case ToggleType.Popup:
					property.boolValue = BoolField.Draw( controlName, label, property.boolValue, bold, variable );
					break;
				case ToggleType.Toggle:
					property.boolValue = ToggleField.Draw( controlName, label, property.boolValue, bold, variable );
					break;
				case ToggleType.LeftToggle:
					property.boolValue = LeftToggleField.Draw( controlName, label, property.boolValue, bold, variable );
					break;
				}
				variableProperty.objectReferenceValue = Control.variable;
				break;
			}
		}






		/// <summary>
		/// Draws a property field for the input type given the corresponding serialized property type.
		/// Also draws the respective variable field next to the property with an 'indirect bind' toggle button (if a variableProperty is given).
		/// </summary>
		public static void PropertyField( string controlName, SerializedProperty property, GUIContent label, SerializedProperty variableProperty, string[] options, EnumPopupType enumPopupType ) {
			bool bold = property.prefabOverride;
			var variable = variableProperty.objectReferenceValue as Variable;
			bold |= variableProperty.prefabOverride;

			// BitMask makes the options drawer show a multi-select mask; any other popup type
			// draws a single-choice popup.
			bool showMask = enumPopupType == EnumPopupType.BitMask;

			switch( property.propertyType ) {

			case SerializedPropertyType.Integer:
				property.intValue = EnumField.Draw( controlName, label, property.intValue, options, bold, variable, showMask );
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case SerializedPropertyType.Enum:
				property.enumValueIndex = EnumField.Draw( controlName, label, property.enumValueIndex, options, bold, variable, showMask );
				variableProperty.objectReferenceValue = Control.variable;
				break;
			}
		}





		public static void PropertyField( string controlName, SerializedProperty property, GUIContent label, SerializedProperty variableProperty, string[] options ) {
			// Defaults to a single-choice enum popup with a variable binding.
			PropertyField( controlName, property, label, variableProperty, options, EnumPopupType.Enum );
		}





		/// <summary>
		/// Draws a property field for the input type given the corresponding serialized property type.
		/// Also draws the respective variable field next to the property with an 'indirect bind' toggle button (if a variableProperty is given).
		/// </summary>
		public static void PropertyField( string controlName, SerializedProperty property, GUIContent label, SerializedProperty variableProperty, Type valueType, EnumPopupType enumPopupType ) {
			
			bool bold = property.prefabOverride;
			var variable = variableProperty.objectReferenceValue as Variable;
			bold |= variableProperty.prefabOverride;

			bool showMask = enumPopupType == EnumPopupType.BitMask;

			switch( property.propertyType ) {

			case SerializedPropertyType.Integer:

				// In single-choice mode the int is boxed as a member of valueType. In mask mode
				// the enum's raw names become the option list and the int is passed as the mask.
				if( !showMask ) {
					property.intValue = Convert.ToInt32( EnumField.Draw( controlName, label, (Enum)Enum.ToObject( valueType, property.intValue ), bold, variable ) );
				} else {
					property.intValue = EnumField.Draw( controlName, label, property.intValue, Enum.GetNames( valueType ), bold, variable, showMask );
				}
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case SerializedPropertyType.Enum:
				if( valueType != null && valueType.IsEnum ) {
				} else {
					// Without an enum type, the property's display names are the options, and a
					// negative stored index is raised to 0 first.
					int index = property.enumValueIndex < 0 ? 0 : property.enumValueIndex;
					property.enumValueIndex = EnumField.Draw( controlName, label, index, property.enumDisplayNames, bold, variable, showMask );
				}
				variableProperty.objectReferenceValue = Control.variable;
				break;
			}
		}

		public static void PropertyField<T>( string controlName, SerializedProperty property, GUIContent label, SerializedProperty variableProperty, EnumPopupType enumPopupType ) {
			PropertyField( controlName, property, label, variableProperty, typeof( T ), enumPopupType );
		}




		/// <summary>
		/// Draws a property field for the input type given the corresponding serialized property type according to the given EnumPopupType enum.
		/// Also draws the respective variable field next to the property with an 'indirect bind' toggle button (if a variableProperty is given).
		/// </summary>
		public static void PropertyField( string controlName, SerializedProperty property, GUIContent label, SerializedProperty variableProperty, EnumPopupType enumPopupType ) {
			bool bold = property.prefabOverride;
			var variable = variableProperty.objectReferenceValue as Variable;
			bold |= variableProperty.prefabOverride;

			// This switch goes by the popup type, not the property type. Layer writes an int, Tag
			// writes a string, BitMask writes enumValueIndex, and EnumPopupType.Enum draws nothing
			// here.
			switch( enumPopupType ) {
			case EnumPopupType.Layer:
				// The variable binding is stored back in each of the three drawn cases.
				property.intValue = LayerField.Draw( controlName, label, property.intValue, bold, variable );
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case EnumPopupType.Tag:
				property.stringValue = TagField.Draw( controlName, label, property.stringValue, bold, variable );
				variableProperty.objectReferenceValue = Control.variable;
				break;

			case EnumPopupType.BitMask:
				property.enumValueIndex = EnumField.Draw( controlName, label, property.enumValueIndex, property.enumDisplayNames, bold, variable, true );
				variableProperty.objectReferenceValue = Control.variable;
				break;
			}
		}



		/// <summary>
		/// Draws a property field for the input type given the corresponding serialized property type according to the given EnumPopupType enum.
		/// </summary>
		public static void PropertyField( string controlName, SerializedProperty property, GUIContent label, EnumPopupType enumPopupType ) {
			bool bold = property.prefabOverride;
			// Same dispatch as the overload above but with no variable binding, so only the value
			// is written.
			switch( enumPopupType ) {
			case EnumPopupType.Layer:
				property.intValue = LayerField.Draw( controlName, label, property.intValue, bold );
				break;

			case EnumPopupType.Tag:
				property.stringValue = TagField.Draw( controlName, label, property.stringValue, bold );
				break;

			case EnumPopupType.BitMask:
				property.enumValueIndex = EnumField.Draw( controlName, label, property.enumValueIndex, property.enumDisplayNames, bold, true );
				break;
			}
		}



		/// <summary>
		/// Draws a property field for the input type given the corresponding serialized property type according to the given EnumPopupType enum.
		/// Draws a file field with a '...' button to open a file open or save panel to obtain the text.
		/// The serialized property variable type must be string and the given popup type must be:
		/// 'FilePanelType.Open' to open an open file panel, 'FilePanelType.Save' for a save file panel or else nothing.
		/// The panelTitle is the title for the file panel window to be created.
		/// </summary>
		public static void PropertyField( string controlName, SerializedProperty property, GUIContent label, SerializedProperty variableProperty, FilePanelType filePanelType, string panelTitle ) {
			bool bold = property.prefabOverride;
			var variable = variableProperty.objectReferenceValue as Variable;
			bold |= variableProperty.prefabOverride;
			// changed is true only on the frame the '...' button is clicked.
			bool changed = false;
			switch( property.propertyType ) {

			case SerializedPropertyType.String:
				// The 20-pixel field right indent leaves room for the '...' button and is reset
				// right after the text field draws.
				Control.fieldRightIndent = 20;
				property.stringValue = TextField.Draw( controlName, label, property.stringValue, bold, variable );
				Control.fieldRightIndent = 0;
				variableProperty.objectReferenceValue = Control.variable;
				// The text field's layout rect places the button. With r.x = 0 and r.width = 300,
				// the button sits at x = 264 and is 18 by 16 pixels.
				Rect r = GUILayoutUtility.GetLastRect();
				Rect buttonRect = new Rect( r.x + r.width - 36, r.y, 18, 16 );
				changed = GUI.Button( buttonRect, "...", EditorStyles.miniButton );
				if( changed ) {
					string selectedFile = "";
					switch( filePanelType ) {
					case FilePanelType.Open:
						// The open panel starts from the current text, and the save panel uses the
						// current text as the default file name with no directory.
						selectedFile = EditorUtility.OpenFilePanel( panelTitle, property.stringValue, "" );
						break;
					case FilePanelType.Save:
						selectedFile = EditorUtility.SaveFilePanel( panelTitle, "", property.stringValue, "" );
						break;
					}
					// An empty result means the panel was closed without a choice, so the old text
					// stays. A chosen file replaces the text and clears the variable binding, so
					// the literal path is used.
					if( selectedFile.Length > 0 ) {
						property.stringValue = selectedFile;
						variableProperty.objectReferenceValue = null;
					}
				}
				break;
			}

		}


		/// <summary>
		/// Draws a property field for the input type given the corresponding serialized property type.
		/// Also draws the respective variable field next to the property with an 'indirect bind' toggle button (if a variableProperty is given).
		/// </summary>
		public static void PropertyField( string text, string controlName, SerializedProperty property, SerializedProperty variableProperty, Type type ) {
			// A null text gives a null label rather than an empty one, so the drawer decides how
			// to lay out a field without a label.
			var label = text != null ? _label : null;
			_label.text = text;
			// With a binding, the variable overload is used; the trailing null there selects the
			// options-array parameter over EnumPopupType.
			if( variableProperty !=null ) {
				PropertyField( controlName, property, label, variableProperty, type, null );
			} else {
				PropertyField( controlName, property, label, type, null );
			}
		}

		public static void PropertyField<T>( string text, string controlName, SerializedProperty property, SerializedProperty variableProperty ) {
			PropertyField( text, controlName, property, variableProperty, typeof( T ) );
		}


		public static void PropertyField( string text, string controlName, SerializedProperty property, Type type ) {
			// Same label handling as above, for fields that have no variable binding.
			var label = text!=null ? _label : null;
			_label.text = text;
			PropertyField( controlName, property, label, type, null );
		}

		public static void PropertyField( string text, string controlName, SerializedProperty property ) {
			var label = text != null ? _label : null;
			_label.text = text;
			PropertyField( controlName, property, label );
		}

		public static void PropertyField<T>( string text, string controlName, SerializedProperty property ) {
			PropertyField( text, controlName, property, typeof( T ) );
		}



		/// <summary>
		/// Draws a property field for a Duration field (with its respective duration variable field).
		/// </summary>
		public static void DurationField( string controlName, SerializedProperty durationProperty, SerializedProperty variableProperty, bool withLabel=true ) {
			// An empty string is used instead of null when withLabel is false, so the shared label
			// is still passed down.
			_label.text = withLabel ? "Duration" : "";
			PropertyField( controlName, durationProperty, _label, variableProperty, null, null );
			// ClampValue is applied with 0 after the draw, so it acts on the value the user just
			// entered.
			durationProperty.ClampValue( 0f );
		}

		public static void Vector2MaskProperty( string controlName, SerializedProperty property, GUIContent label, SerializedProperty variableProperty ) {
			// asMask is a static flag and is read by every Vector2Field draw. It is set only
			// around this one draw and cleared afterwards; leaving it set would make later Vector2
			// fields draw as masks too.
			Vector2Field.asMask = true;
			PropertyField( controlName, property, label, variableProperty, null, null );
			// ToMask is applied to the stored result after the draw, not to the value before it.
			property.vector2Value = property.vector2Value.ToMask();
			Vector2Field.asMask = false;
		}

		public static void Vector3MaskProperty( string controlName, SerializedProperty property, GUIContent label, SerializedProperty variableProperty ) {
			// Same flag handling as the Vector2 version, using Vector3Field's own flag.
			Vector3Field.asMask = true;
			PropertyField( controlName, property, label, variableProperty, null, null );
			property.vector3Value = property.vector3Value.ToMask();
			Vector3Field.asMask = false;
		}
#endregion


		public static void Label( GUIContent label, bool bold = false ) {
			// bold selects the bold label style; otherwise the normal label style is used.
			EditorGUILayout.LabelField( label, bold ? EditorStyles.boldLabel : EditorStyles.label, new GUILayoutOption[] { } );
		}

		public static void Label( string text, bool bold = false ) {
			_label.text = text;
			Label( _label, bold );
		}

		public static void OverField( string text, float padding=0 ) {
			// Text is drawn over the last field's rect, moved right by padding and narrowed by 18
			// plus padding. A field 200 wide with padding 4 gives a label 178 wide that starts 4
			// pixels in.
			var r = Control.GetLastFieldRect();
			r.x += padding;
			r.width -= 18 + padding;
			EditorGUI.LabelField( r, text );
		}


		public static bool Foldout( string controlName, SerializedProperty property, GUIContent label ) {
			// A null property draws nothing and reports the foldout as closed.
			if( property == null ) {
				return false;
			}
			GUI.SetNextControlName( controlName );
			// The open state lives in the boolean property, so it is serialized with the object.
			property.boolValue = EditorGUILayout.Foldout( property.boolValue, label );
			return property.boolValue;
		}

		public static bool Foldout( string controlName, SerializedProperty property, string text ) {
			_label.text = text;
			return Foldout( controlName, property, _label );
		}


		public static void NonEditableTextArea( string text, GUIStyle style=null ) {
			if( style == null ) {
				style = EditorStyles.wordWrappedLabel;
			}
			// The enabled state is saved and restored afterwards instead of being forced back to
			// true, so an already disabled GUI stays disabled.
			bool enabled = GUI.enabled;
			GUI.enabled = false;
			// The disabled text area lays out the space for the text. The label drawn over the
			// same rect then shows the text again with the same style.
			EditorGUILayout.TextArea( text, style );
			var textRect = GUILayoutUtility.GetLastRect();
			_label.text = text;
			EditorGUI.LabelField( textRect, _label, style );
			GUI.enabled = enabled;
		}

		public static void NonEditableTextArea( SerializedProperty property, SerializedProperty variableProperty = null, GUIStyle style = null ) {
			var variable = VariableUtils.AsVariable( variableProperty );
			// The shown text comes from VariableExt.GetValue, given the bound variable (which may
			// be null) and the property's own string.
			var text = VariableExt.GetValue( variable, property.stringValue, (string)null, (UnityEngine.Object)null );
			NonEditableTextArea( text, style );
		}

		/// <summary>
		/// White with alpha 0.2 draws the popup background faintly; the readable text is drawn over
		/// it afterwards with the normal color.
		/// </summary>
		private static Color _popupColor = new Color( 1, 1, 1, 0.2f );
		private static float _popupLabelGap = 2;

		/// <summary>
		/// Set only by the int-returning PopupLabel overload, where it records the rect of its last
		/// popup.
		/// </summary>
		public static Rect _lastPopupRect;

		private static void SetupPopupLabelStyles() {
			if( _popupBackStyle == null ) {
				_popupBackStyle = new GUIStyle( EditorStyles.toolbarPopup );
				_popupBackStyle.fontSize = 11;
				_popupBackStyle.padding.top = -2;
				// Unity 2019.1 and newer get different left padding and left overflow for the
				// popup background.
				bool is2019OrNewer = UnityUtils.versionInt >= UnityUtils.v2019_1;
				_popupBackStyle.padding.left = is2019OrNewer ? 1 : 2;
				_popupBackStyle.fixedHeight = 16;
				_popupBackStyle.overflow = new RectOffset( is2019OrNewer ? 3 : 2, 0, 0, 0 );
			}
			if( _popupTextStyle == null ) {
				_popupTextStyle = new GUIStyle( EditorStyles.label );
			}
		}



		public static void PopupLabel( Rect rect, string controlName, SerializedProperty property, string[] options ) {
			if( property == null ) {
				return;
			}
			// An out-of-range index is reset to 0 and written to the property before options is
			// indexed.
			if( property.enumValueIndex >= options.Length || property.enumValueIndex < 0 ) {
				property.enumValueIndex = 0;
			}
			SetupPopupLabelStyles();

			var  color = GUI.color;
			GUI.color = _popupColor;

			_label.text = options[ property.enumValueIndex ];
			// The popup height comes from the background style's size for the current option text;
			// the given rect keeps its width minus the gap.
			Vector2 size = _popupBackStyle.CalcSize( _label );
			rect.width -= _popupLabelGap;
			rect.height = size.y;

			// The link cursor marks the label area as clickable.
			EditorGUIUtility.AddCursorRect( rect, MouseCursor.Link );

			EditorGUI.BeginChangeCheck();
			GUI.SetNextControlName( controlName );
			// The popup gets an empty label and draws its own text faintly. The property is
			// written only when the user picks an option, so merely drawing does not change it.
			int newValue = EditorGUI.Popup( rect, "", property.enumValueIndex, options, _popupBackStyle );
			if( EditorGUI.EndChangeCheck() ) {
				property.enumValueIndex = newValue;
			}

			// The original color is restored before the overlay label, so the overlay draws at
			// full color. It is bold for prefab overrides and uses the focused text color while
			// this control has focus.
			GUI.color = color;
			_popupTextStyle.fontStyle = property.prefabOverride ? FontStyle.Bold : FontStyle.Normal;
			bool controlIsFocused = BaseGUI.focusedControl == controlName;
			_popupTextStyle.normal.textColor = controlIsFocused ? EditorStyles.label.focused.textColor : EditorStyles.label.normal.textColor;
			EditorGUI.LabelField( rect, _label, _popupTextStyle );
		}




		public static void PopupLabel( string controlName, SerializedProperty property, string[] options, bool onlyPopup=false ) {
			if( property == null ) {
				return;
			}
			if( property.enumValueIndex >= options.Length || property.enumValueIndex<0 ) {
				property.enumValueIndex = 0;
			}
			SetupPopupLabelStyles();

			// The popup takes the label area of the row rect; the rest of the row is left for the
			// field drawn next.
			var fieldRect = Control.GetRectForControl();
			var labelRect = Control.GetLabelRect( fieldRect );
			labelRect.width -= _popupLabelGap;
			var color = GUI.color;
			GUI.color = _popupColor;

			_label.text = options[ property.enumValueIndex ];

			EditorGUIUtility.AddCursorRect( labelRect, MouseCursor.Link );

			EditorGUI.BeginChangeCheck();
			GUI.SetNextControlName( controlName );
			int newValue = EditorGUI.Popup( labelRect, "", property.enumValueIndex, options, _popupBackStyle );
			if( EditorGUI.EndChangeCheck() ) {
				property.enumValueIndex = newValue;
			}

			GUI.color = color;
			_popupTextStyle.fontStyle = property.prefabOverride ? FontStyle.Bold : FontStyle.Normal;
			bool controlIsFocused = BaseGUI.focusedControl == controlName;
			_popupTextStyle.normal.textColor = controlIsFocused ? EditorStyles.label.focused.textColor : EditorStyles.label.normal.textColor;
			EditorGUI.LabelField( labelRect, _label, _popupTextStyle );

			// Unless onlyPopup is set, the next control is told to reuse this row rect and to take
			// the name controlName + "#field".
			if( !onlyPopup ) {
				Control.SetRectForNextControl( fieldRect );
				Control.SetNextControlName( controlName + "#field" );
			}
		}


		public static void PopupLabel( string controlName, SerializedProperty property, string[] options, int[] values, bool onlyPopup = false, string labelText=null ) {
			if( property == null ) {
				return;
			}
			// Enum properties store an index and other properties store an int, so the current
			// value is read from whichever one applies.
			int value = property.propertyType == SerializedPropertyType.Enum ? property.enumValueIndex : property.intValue;
			// A value not in values falls back to the first entry. With values {1, 4, 8} and a
			// stored 3, the popup shows 1, but the property keeps 3 until the user picks an
			// option.
			int index = ArrayUtility.IndexOf( values, value );
			if( index < 0 ) {
				value = values[ 0 ];
				index = 0;
			}
			SetupPopupLabelStyles();

			var fieldRect = Control.GetRectForControl();
			var labelRect = Control.GetLabelRect( fieldRect );
			labelRect.width -= _popupLabelGap;

			var color = GUI.color;
			GUI.color = _popupColor;

			// labelText, when given, replaces the selected option's name as the overlay text.
			_label.text = labelText==null ? options[index] : labelText;
			EditorGUIUtility.AddCursorRect( labelRect, MouseCursor.Link );

			EditorGUI.BeginChangeCheck();
			GUI.SetNextControlName( controlName );
			// IntPopup maps option names to values, so the chosen value is stored, not its
			// position in the list.
			int newValue = EditorGUI.IntPopup( labelRect, "", value, options, values, _popupBackStyle );
			if( EditorGUI.EndChangeCheck() ) {
				// The chosen value goes back to the same kind of field it was read from.
				if( property.propertyType == SerializedPropertyType.Enum ) {
					property.enumValueIndex = newValue;
				} else {
					property.intValue = newValue;
				}
			}
			GUI.color = color;

			_popupTextStyle.fontStyle = property.prefabOverride ? FontStyle.Bold : FontStyle.Normal;
			bool controlIsFocused = BaseGUI.focusedControl == controlName;
			_popupTextStyle.normal.textColor = controlIsFocused ? EditorStyles.label.focused.textColor : EditorStyles.label.normal.textColor;
			EditorGUI.LabelField( labelRect, _label, _popupTextStyle );

			if( !onlyPopup ) {
				Control.SetRectForNextControl( fieldRect );
				Control.SetNextControlName( controlName + "#field" );
			}
		}


		/// <summary>
		/// Uses the enum's display names as the options.
		/// </summary>
		public static void PopupLabel( string controlName, SerializedProperty property, bool onlyPopup=false ) {
			PopupLabel( controlName, property, property.enumDisplayNames, onlyPopup );
		}



		public static int PopupLabel( string controlName, int index, string[] options, bool onlyPopup=false, bool prefabOverride = false ) {
			// With no options there is nothing to show, so 0 is returned without drawing anything.
			if( options.Length == 0 ) {
				return 0;
			}
			if( index >= options.Length || index < 0 ) {
				index = 0;
			}
			SetupPopupLabelStyles();

			var fieldRect = Control.GetRectForControl();
			var labelRect = Control.GetLabelRect( fieldRect );

			labelRect.width -= _popupLabelGap;
			var color = GUI.color;
			GUI.color = _popupColor;

			_label.text = options[ index ];
			labelRect.height = _popupBackStyle.CalcSize( _label ).y;

			EditorGUIUtility.AddCursorRect( labelRect, MouseCursor.Link );

			EditorGUI.BeginChangeCheck();
			GUI.SetNextControlName( controlName );
			// The change check's result is ignored. The new index is returned on every frame, and
			// the caller must store it.
			var newIndex = EditorGUI.Popup( labelRect, "", index, options, _popupBackStyle );
			EditorGUI.EndChangeCheck();

			// The popup's rect is kept so code can read where it was drawn after this call.
			_lastPopupRect = labelRect;

			GUI.color = color;
			_popupTextStyle.fontStyle = prefabOverride ? FontStyle.Bold : FontStyle.Normal;
			bool controlIsFocused = BaseGUI.focusedControl == controlName;
			_popupTextStyle.normal.textColor = controlIsFocused ? EditorStyles.label.focused.textColor : EditorStyles.label.normal.textColor;
			EditorGUI.LabelField( labelRect, _label, _popupTextStyle );

			if( !onlyPopup ) {
				Control.SetRectForNextControl( fieldRect );
				Control.SetNextControlName( controlName + "#field" );
			}

			return newIndex;
		}



		public static void ShaderPopup( string controlName, SerializedProperty property, GUIContent label, Editor editor ) {

			Rect fieldRect = Control.GetRectForControl();
			Rect labelRect = Control.GetLabelRect( fieldRect, label );
			Rect inputRect = Control.GetFieldRect( fieldRect, label );

			// A null label means no prefix label: a keyboard control id is registered on the input
			// rect itself, so the field can still take focus.
			if( label == null ) {
				// This is the case when a PropertyField is used for the "first value",
				// where the foldout arrow is located.
				GUI.SetNextControlName( controlName );
				int id = GUIUtility.GetControlID( FocusType.Keyboard );
				EditorGUI.HandlePrefixLabel( inputRect, inputRect, GUIContent.none, id );
			} else if( label != GUIContent.none ) {
				GUIStyle boldPreLabel = property.prefabOverride ? EditorStyles.boldLabel : EditorStyles.label;
				GUI.SetNextControlName( controlName );
				int id = GUIUtility.GetControlID( FocusType.Keyboard );
				EditorGUI.HandlePrefixLabel( labelRect, labelRect, label, id, boldPreLabel );
			}

			bool controlIsFocused = BaseGUI.focusedControl == controlName;
			Shader shader = property.objectReferenceValue as Shader;

			var e = Event.current;
			// The popup look is drawn only in repaint events. With no shader assigned, "Standard"
			// is shown, and the drawn width is 18 pixels narrower than the input rect.
			if( e.type == EventType.Repaint ) {
				GUIStyle style = EditorStyles.popup;
				string valueToDisplay = shader != null ? shader.name : "Standard";
				inputRect.width -= 18;
				style.Draw( inputRect, valueToDisplay, false, false, false, controlIsFocused );
			}


			// Space, Return or keypad Enter opens the menu only while this control has focus. The
			// key event is used up so that no other control also handles it.
			bool executePopup = controlIsFocused && e.type == EventType.KeyDown && (e.keyCode == KeyCode.Space || e.keyCode == KeyCode.Return || e.keyCode == KeyCode.KeypadEnter);
			if( executePopup ) {
				e.Use();
			}

			// A click is caught by an invisible button with a plain label style, laid over the
			// drawn popup.
			if( executePopup || GUI.Button( inputRect, "", EditorStyles.label ) ) {
				// The property and editor are stored statically because the menu's handlers run
				// after this method returns.
				_shaderProperty = property;
				_menuCommand = _menuCommand == null ? new MenuCommand( null ) : _menuCommand;
				_menuCommand.context = editor;
				ShaderUtils.SetupShaderMenu( shader );
				// The menu's anchor rect is moved up by one row height and narrowed by 14 before
				// the context menu is shown.
				inputRect.y -= inputRect.height;
				inputRect.width -= 14;
				EditorUtility.DisplayPopupMenu( inputRect, "CONTEXT/ShaderPopup", _menuCommand );
			}
		}

		public static void ShaderPopup( string text, string controlName, SerializedProperty property, Editor editor ) {
			_label.text = text;
			ShaderPopup( controlName, property, _label, editor );
		}



		public static bool ObjectField( string text, string controlName, SerializedProperty property, Type type ) {
			var fieldRect = Control.GetRectForControl();

			var rect = GetInnerButtonRect( fieldRect );
			// The create button sits one button width (18 pixels) left of the field's inner
			// right-edge button.
			rect.x -= 18;

			bool create = false;

			var obj = property.objectReferenceValue;

			// The create button is handled only while the reference is empty; a filled field
			// handles the rename key instead.
			if( obj == null ) {
				EditorGUIUtility.AddCursorRect( rect, MouseCursor.Link );
				Event e = Event.current;
				if( e.isMouse && rect.Contains( e.mousePosition ) ) {
					if( e.type == EventType.MouseDown ) {
						// Put the GUI focus on this control (so that we can repaint it)
						BaseGUI.FocusControl( controlName );
						// Remove event so that no more is done with it (or else the event goes to the object field)
						e.Use();
					}
					// The release that completes a click on the create button sets create and is
					// used up, so the object field drawn afterwards does not act on it.
					if( e.type == EventType.MouseUp ) {
						create = true;
						e.Use();
					}
				}
				// With focus on this control, Return or keypad Enter also requests creation: key
				// down is swallowed, and key up sets create.
				if( e.keyCode == KeyCode.Return || e.keyCode == KeyCode.KeypadEnter ) {
					if( BaseGUI.focusedControl == controlName ) {
						if( e.type == EventType.KeyDown ) {
							e.Use();
						} else if( e.type == EventType.KeyUp ) {
							create = true;
							e.Use();
						}
					}
				}
			} else {
				Control.ManageRenameKey( controlName, obj );
			}

			// Gives the event-checked row rect to the field drawn next, so the create button and
			// the object field line up.
			Control.SetRectForNextControl( fieldRect );
			PropertyField( text, controlName, property, type );

			var inputRect = GUILayoutUtility.GetLastRect();


			// DRAG AND DROP
			if( obj != null ) {
				// The drop area leaves out the 17 pixels at the right end of the field and reaches
				// 2 pixels further down.
				var dropRect = RectExt.Add( inputRect, new RectOffset( 0, -17, 0, 2 ) );
				var label = BaseGUI.GetObjectDisplayName( obj, type, "None" );
				var dropState = DragAndDropUtils.GetDragAreaState( dropRect, label, obj );
				// A cancelled drag over the field ends the drop.
				if( dropState == DragAreaState.Cancelled ) {
					DragAndDropUtils.EndDrop();
				}
			}

			// CREATE OBJECT inside ObjectField
			if( obj == null ) {
				// The tooltip is built from type.Name, so type must not be null when the field is
				// empty.
				_addLabel.tooltip = "Create "+type.Name;
				rect.x -= 1;
				rect.width += 1;
				GUI.Label( rect, _addLabel, ControlStyles.innerButton );
				rect.x += 3;
				// The plus icon's offset depends on the skin, and the icon is tinted with the
				// label text color so it stays visible on both skins.
				rect.y -= EditorGUIUtility.isProSkin ? 2 : 3;
				var plusInner = EditorResources.plusInner;
				var plusInnerRect = new Rect( rect.x + 2, rect.y + 6, plusInner.width, plusInner.height );
				var baseColor = GUI.color;
				GUI.color = EditorStyles.label.normal.textColor;
				GUI.DrawTexture( plusInnerRect, plusInner );
				GUI.color = baseColor;
			}

			// create is true only on the frame of the releasing mouse-up or key-up, so callers act
			// on it right away.
			return create;
		}

		public static bool ObjectField( string controlName, SerializedProperty property, Type type ) {
			return ObjectField( null, controlName, property, type );
		}



		private static GUIContent _addLabel = new GUIContent("","");

		internal static Rect GetInnerButtonRect( Rect fieldRect ) {
			// The light skin gets a 1-pixel margin on every side. With fieldRect x = 0, width 300
			// on the dark skin, and a line height of 18, the rect is at x 284, y 1, size 15 by 16.
			float iconMargin = EditorGUIUtility.isProSkin ? 0 : 1;
			var rect = new Rect( fieldRect.x + fieldRect.width - 16 - iconMargin, fieldRect.y + 1 + iconMargin, 15, EditorGUIUtility.singleLineHeight - 2 - iconMargin * 2 );
			return rect;
		}

		public static void VariableField( string text, string controlName, SerializedProperty property, DataType dataType, Type type = null, bool indirect=false ) {
			// The create button adds a new Variable to the GameObject of the component that owns
			// this property. The new Variable is then assigned and the serialized object is saved.
			if( ObjectField( text, controlName, property, typeof( Variable ) ) ) {
				var component = property.serializedObject.targetObject as Component;
				Variable variable = CreateVariable( component.gameObject, null, dataType, type, indirect );
				if( variable != null ) {
					property.objectReferenceValue = variable;
					property.serializedObject.Save();
				}
			}
		}



		public static void VariableField( string controlName, SerializedProperty outputProperty, string id, DataType dataType, Type type ) {
			OutputSeparator( id, dataType, type );
			// An output declared with the Variable type itself gets a variable created as
			// indirect.
			bool indirect = ( type == typeof( Variable ) );
			VariableField( null, controlName, outputProperty, dataType, type, indirect );
		}

		public static void VariableField( string controlName, SerializedProperty outputProperty, string id, Type type ) {
			// The data type is derived from the given Type.
			VariableField( controlName, outputProperty, id, DataTypeUtils.ToDataType( type ), type );
		}

		public static void VariableField( string controlName, SerializedProperty outputProperty, string id, DataType dataType ) {
			VariableField( controlName, outputProperty, id, dataType, null );
		}



		private static Variable CreateVariable( GameObject gameObject, string id, DataType dataType, Type type, bool indirect = false ) {
			// The component is added through Undo, so adding it can be undone in the editor.
			var variable = Undo.AddComponent( gameObject, typeof( Variable ) ) as Variable;
			if( variable != null ) {
				variable.HideBlock();
				// The new variable is hidden and registered as a block before its id and types are
				// set.
				gameObject.GetPelreLia().AddBlock( variable );
				if( id == null ) {
					id = "Variable";
				}
				variable.id = id;
				variable.type = type;


				// Set data type last because the setting of type (above) changes the dataType
				variable.dataType = dataType;

				// Binds the new variable to the indirect target variable
				if( indirect && typeof( Variable ).IsAssignableFrom( variable.type ) ) {
					variable.MakeIndirect();
				}

				// GUI.changed is set so the calling inspector treats this frame as edited.
				GUI.changed = true;
			}
			return variable;
		}



		/// <summary>
		/// Created once and reused, so each message does not allocate a new layout option.
		/// </summary>
		private static GUILayoutOption _messageTextLayout = GUILayout.ExpandHeight( false );

		public static void Message( EditorMessage message ) {
			GUILayout.Label( message.text, CustomStyles.EditorMessageText, _messageTextLayout );
			Rect rect = GUILayoutUtility.GetLastRect();
			// The 32-by-32 icon is centred vertically on the text's rect. Text 40 pixels tall puts
			// the icon's top 4 pixels below the text's top.
			rect.y += rect.height / 2 - 16;
			rect.width = 32;
			rect.height = 32;
			GUI.Label( rect, message.icon, CustomStyles.EditorMessageIcon );
		}
	}

}
