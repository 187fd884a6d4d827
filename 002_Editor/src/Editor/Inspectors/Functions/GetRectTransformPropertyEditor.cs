using UnityEditor;
using UnityEngine;

namespace PelreLia
{
    [CustomEditor(typeof(GetRectTransformProperty), true)]
    internal sealed class GetRectTransformPropertyEditor : FunctionEditor
    {
        private static string[] _properties =
            EnumUtils.EnumToStringArray(typeof(GetRectTransformProperty.Property), true);

        private SerializedProperty _source;
        private SerializedProperty _sourceVar;
        private SerializedProperty _property;

        protected override void OnActionGUI()
        {
            PropertyField("Source", _source, _sourceVar, typeof(RectTransform));
            PropertyField("Property", _property, _properties);

            switch ((GetRectTransformProperty.Property) _property.enumValueIndex)
            {
                case GetRectTransformProperty.Property.anchoredPosition:
                    OutputField(typeof(Vector2));
                    break;

                case GetRectTransformProperty.Property.anchoredPosition3D:
                    OutputField(typeof(Vector3));
                    break;

                case GetRectTransformProperty.Property.anchorMax:
                    OutputField(typeof(Vector2));
                    break;

                case GetRectTransformProperty.Property.anchorMin:
                    OutputField(typeof(Vector2));
                    break;

                case GetRectTransformProperty.Property.childCount:
                    OutputField(DataType.Integer);
                    break;

                case GetRectTransformProperty.Property.eulerAngles:
                    OutputField(typeof(Vector3));
                    break;

                case GetRectTransformProperty.Property.hasChanged:
                    OutputField(DataType.Boolean);
                    break;

                case GetRectTransformProperty.Property.localEulerAngles:
                    OutputField(typeof(Vector3));
                    break;

                case GetRectTransformProperty.Property.localPosition:
                    OutputField(typeof(Vector3));
                    break;

                case GetRectTransformProperty.Property.localRotation:
                    OutputField(typeof(Vector3));
                    break;

                case GetRectTransformProperty.Property.localScale:
                    OutputField(typeof(Vector3));
                    break;

                case GetRectTransformProperty.Property.offsetMax:
                    OutputField(typeof(Vector2));
                    break;

                case GetRectTransformProperty.Property.offsetMin:
                    OutputField(typeof(Vector2));
                    break;

                case GetRectTransformProperty.Property.parent:
                    OutputField(typeof(Transform));
                    break;

                case GetRectTransformProperty.Property.pivot:
                    OutputField(typeof(Vector2));
                    break;

                case GetRectTransformProperty.Property.position:
                    OutputField(typeof(Vector3));
                    break;

                case GetRectTransformProperty.Property.rect:
                    OutputField(typeof(Rect));
                    break;

                case GetRectTransformProperty.Property.right:
                    OutputField(typeof(Vector3));
                    break;

                case GetRectTransformProperty.Property.root:
                    OutputField(typeof(Transform));
                    break;

                case GetRectTransformProperty.Property.rotation:
                    OutputField(typeof(Vector3));
                    break;

                case GetRectTransformProperty.Property.sizeDelta:
                    OutputField(typeof(Vector2));
                    break;

                case GetRectTransformProperty.Property.up:
                    OutputField(typeof(Vector3));
                    break;
            }
        }
    }
}
