using UnityEngine;
using UnityEditor;

namespace PelreLia
{
    [CustomEditor(typeof(SetBoundsProperty))]
    internal sealed class SetBoundsPropertyEditor : ActionEditor
    {
        private SerializedProperty _variable;
        private SerializedProperty _property;
        private SerializedProperty _value;
        private SerializedProperty _valueVar;
        private SerializedProperty _vector3Value;

        protected override void OnActionGUI()
        {
            PropertyField("Bounds", _variable, typeof(Variable));
            PropertyField("Property", _property, _properties);

            switch ((BoundsProperty) _property.enumValueIndex)
            {
                case BoundsProperty.Center:
                case BoundsProperty.Extents:
                case BoundsProperty.Max:
                case BoundsProperty.Min:
                case BoundsProperty.Size:
                    PropertyField("Value", _vector3Value, _valueVar);
                    break;

                case BoundsProperty.CenterX:
                case BoundsProperty.CenterY:
                case BoundsProperty.CenterZ:
                case BoundsProperty.ExtentsX:
                case BoundsProperty.ExtentsY:
                case BoundsProperty.ExtentsZ:
                case BoundsProperty.MaxX:
                case BoundsProperty.MaxY:
                case BoundsProperty.MaxZ:
                case BoundsProperty.MinX:
                case BoundsProperty.MinY:
                case BoundsProperty.MinZ:
                case BoundsProperty.SizeX:
                case BoundsProperty.SizeY:
                case BoundsProperty.SizeZ:
                    PropertyField("Value", _value, _valueVar);
                    break;
            }
        }

        private static string[] _properties = EnumUtils.ToStringArray(
            typeof(BoundsProperty));
    }
}
