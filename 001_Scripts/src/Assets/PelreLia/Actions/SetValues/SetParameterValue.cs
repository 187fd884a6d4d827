/*
 * Copies a value from a ValueAction into a Parameter, converting it to the Parameter's data type.
 * OnExecute resolves an optional format string and hands this component to the static Execute as
 * the value source, with its GameObject as context. Execute first picks the variable to write to,
 * following the indirection if there is one. It returns without change if anything it needs is
 * null or the variable is read-only. It then switches on the data type and writes the matching
 * typed field of the action to the variable.
 */
namespace PelreLia
{
    using UnityEngine;

    [Help("es", "Modifica el valor del Parameter especificado.")]
    [Help("en", "Sets the value of the specified Parameter.")]
    [AddComponentMenu("")]
    public sealed class SetParameterValue : ParameterAction
    {
        [SerializeField] private string _format;
        [SerializeField] private Variable _formatVar;

        protected override void OnExecute()
        {
            // The format string is the result of _formatVar.GetValue with the serialized _format
            // as its argument. This component is both the parameter owner and the value source,
            // and its gameObject becomes the context used for string expansion.
            Execute(
                parameter, this,
                gameObject, _formatVar.GetValue(_format));
        }

        /// <summary>
        /// Static, so other code can set a parameter without an instance of this action. Both
        /// context and format are optional. They only matter for String parameters.
        /// </summary>
        public static void Execute(
            Parameter parameter, ValueAction action,
            GameObject context = null, string format = "")
        {
            if (parameter == null)
            {
                return;
            }

            if (action == null)
            {
                return;
            }

            // An indirect parameter writes into its indirection target instead of itself. The
            // read-only check then applies to that target, not to the outer parameter.
            var variable = parameter.isIndirect ? parameter.indirection : parameter;

            if (variable == null || variable.isReadOnly)
            {
                return;
            }

            switch (variable.dataType)
            {
                case DataType.String:
                    var valueVar = action.valueVar;
                    // A numeric valueVar is read with the format and context, so the number is
                    // turned into text with that format before StringUtils.Expanded processes it
                    // against the same context. Any other valueVar is read from stringValue alone.
                    if (valueVar != null && valueVar.IsNumeric())
                    {
                        variable.stringValue = StringUtils.Expanded(action.valueVar.GetValue(action.stringValue, format, context), context);
                    }
                    else
                    {
                        variable.stringValue = StringUtils.Expanded(action.valueVar.GetValue(action.stringValue), context);
                    }
                    break;
                case DataType.Tag:
                    // Tag and Layer reuse the action's string and int storage rather than having
                    // fields of their own. Likewise Toggle reuses the bool.
                    variable.tagValue = action.stringValue;
                    break;
                case DataType.Integer:
                    variable.intValue = action.intValue;
                    break;
                case DataType.Layer:
                    variable.layerValue = action.intValue;
                    break;
                case DataType.Float:
                    variable.floatValue = action.floatValue;
                    break;
                case DataType.Boolean:
                    variable.boolValue = action.boolValue;
                    break;
                case DataType.Toggle:
                    variable.toggleValue = action.boolValue;
                    break;
                case DataType.Vector2:
                    variable.vector2Value = action.vector2Value;
                    break;
                case DataType.Vector3:
                    variable.vector3Value = action.vector3Value;
                    break;
                case DataType.Vector4:
                    variable.vector4Value = action.vector4Value;
                    break;
                case DataType.Rect:
                    variable.rectValue = action.rectValue;
                    break;
                case DataType.Color:
                    variable.colorValue = action.colorValue;
                    break;
                case DataType.Object:
                    // When the parameter is indirect, the stored object is the action's valueVar
                    // itself rather than the action's objectValue.
                    variable.objectValue = parameter.isIndirect ? action.valueVar : action.objectValue;
                    break;
                case DataType.Enum:
                    // The enum type comes from valueVar when one is set, otherwise from the
                    // parameter's own type. Enum.ToObject turns the stored integer into a member
                    // of that type. For example, 2 becomes the member whose underlying value is 2.
                    var enumType = action.valueVar == null ? parameter.type : action.valueVar.type;
                    variable.enumValue = (System.Enum)System.Enum.ToObject(enumType, action.enumIntValue);
                    break;
                case DataType.AnimationCurve:
                    variable.animationCurveValue = action.animationCurveValue;
                    break;
                case DataType.Bounds:
                    variable.boundsValue = action.boundsValue;
                    break;
                case DataType.Quaternion:
                    variable.quaternionValue = action.quaternionValue;
                    break;
            }
        }
    }
}
