using UnityEditor;
using UnityEngine;

namespace PelreLia
{
    [CustomEditor(typeof(GetRenderProperty), true)]
    internal sealed class GetRenderPropertyEditor : FunctionEditor
    {
        private static string[] _properties =
            EnumUtils.EnumToStringArray(typeof(GetRenderProperty.Property), false);

        private SerializedProperty _property;

        protected override void OnActionGUI()
        {
            PropertyField("Property", _property, _properties);

            switch ((GetRenderProperty.Property) _property.enumValueIndex)
            {
                case GetRenderProperty.Property.ambientLight:
                case GetRenderProperty.Property.fogColor:
                    OutputField(typeof(Color));
                    break;

                case GetRenderProperty.Property.flareFadeSpeed:
                case GetRenderProperty.Property.flareStrength:
                case GetRenderProperty.Property.fogDensity:
                case GetRenderProperty.Property.fogEndDistance:
                case GetRenderProperty.Property.fogStartDistance:
                case GetRenderProperty.Property.haloStrength:
                    OutputField(typeof(float));
                    break;

                case GetRenderProperty.Property.fog:
                    OutputField(DataType.Boolean);
                    break;

                case GetRenderProperty.Property.fogMode:
                    OutputField(typeof(FogMode));
                    break;

                case GetRenderProperty.Property.skybox:
                    OutputField(typeof(Material));
                    break;
            }
        }
    }
}
