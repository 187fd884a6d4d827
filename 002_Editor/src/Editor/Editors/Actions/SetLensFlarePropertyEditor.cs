/*
 * Draws the inspector for SetLensFlareProperty actions: a LensFlare target, a property popup, then
 * only the value field that fits the chosen property, always paired with the shared _valueVar.
 */
namespace PelreLia
{
    using UnityEditor;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// The true argument also applies this editor to subclasses of SetLensFlareProperty.
    /// </summary>
    [CustomEditor(typeof(SetLensFlareProperty), true)]
    internal sealed class SetLensFlarePropertyEditor : ActionEditor
    {
        /// <summary>
        /// Built once and shared by every instance of this editor, it supplies the popup labels for
        /// Property.
        /// </summary>
        private static string[] _properties = EnumUtils.EnumToStringArray(typeof(SetLensFlareProperty.Property), true);

        private SerializedProperty _target;
        private SerializedProperty _targetVar;
        private SerializedProperty _property;
        private SerializedProperty _brightnessValue;
        private SerializedProperty _colorValue;
        private SerializedProperty _fadeSpeedValue;
        private SerializedProperty _flareValue;
        private SerializedProperty _valueVar;

        protected override void OnActionGUI()
        {
            PropertyField("Target", _target, _targetVar, typeof(LensFlare));
            PropertyField("Property", _property, _properties);

            // The cast reads enumValueIndex, a position in declaration order, as the enum value,
            // so it matches only while declared values follow that order; other values draw no
            // value field.
            switch ((SetLensFlareProperty.Property)_property.enumValueIndex)
            {
                case SetLensFlareProperty.Property.Brightness:
                {
                    PropertyField("Value", _brightnessValue, _valueVar);
                    break;
                }
                case SetLensFlareProperty.Property.Color:
                {
                    PropertyField("Value", _colorValue, _valueVar);
                    break;
                }
                case SetLensFlareProperty.Property.FadeSpeed:
                {
                    PropertyField("Value", _fadeSpeedValue, _valueVar);
                    break;
                }
                case SetLensFlareProperty.Property.Flare:
                {
                    // Flare is passed as the expected object type, as LensFlare is for Target.
                    PropertyField("Value", _flareValue, _valueVar, typeof(Flare));
                    break;
                }
            }
        }
    }
}
