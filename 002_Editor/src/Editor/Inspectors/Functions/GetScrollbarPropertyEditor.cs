using UnityEditor;
using UnityEngine;
using UnityEngine.UI;

namespace PelreLia
{
    [CustomEditor(typeof(GetScrollbarProperty), true)]
    internal sealed class GetScrollbarPropertyEditor : FunctionEditor
    {
        private static string[] _properties =
            EnumUtils.EnumToStringArray(typeof(GetScrollbarProperty.Property), true);

        private SerializedProperty _source;
        private SerializedProperty _sourceVar;
        private SerializedProperty _property;

        protected override void OnActionGUI()
        {
            PropertyField("Source", _source, _sourceVar, typeof(Scrollbar));
            PropertyField("Property", _property, _properties);

            switch ((GetScrollbarProperty.Property) _property.enumValueIndex)
            {
                case GetScrollbarProperty.Property.disabledTrigger:
                    OutputField(DataType.String);
                    break;

                case GetScrollbarProperty.Property.highlightedTrigger:
                    OutputField(DataType.String);
                    break;

                case GetScrollbarProperty.Property.normalTrigger:
                    OutputField(DataType.String);
                    break;

                case GetScrollbarProperty.Property.pressedTrigger:
                    OutputField(DataType.String);
                    break;

                case GetScrollbarProperty.Property.animator:
                    OutputField(typeof(Animator));
                    break;

                case GetScrollbarProperty.Property.colorMultiplier:
                    OutputField(DataType.Float);
                    break;

                case GetScrollbarProperty.Property.disabledColor:
                    OutputField(DataType.Color);
                    break;

                case GetScrollbarProperty.Property.fadeDuration:
                    OutputField(DataType.Float);
                    break;

                case GetScrollbarProperty.Property.highlightedColor:
                    OutputField(DataType.Color);
                    break;

                case GetScrollbarProperty.Property.normalColor:
                    OutputField(DataType.Color);
                    break;

                case GetScrollbarProperty.Property.pressedColor:
                    OutputField(DataType.Color);
                    break;

                case GetScrollbarProperty.Property.direction:
                    OutputField(typeof(Scrollbar.Direction));
                    break;

                case GetScrollbarProperty.Property.handleRect:
                    OutputField(typeof(RectTransform));
                    break;

                case GetScrollbarProperty.Property.image:
                    OutputField(typeof(Image));
                    break;

                case GetScrollbarProperty.Property.interactable:
                    OutputField(DataType.Boolean);
                    break;

                case GetScrollbarProperty.Property.navigationMode:
                    OutputField(typeof(Navigation.Mode));
                    break;

                case GetScrollbarProperty.Property.navigationSelectOnDown:
                    OutputField(typeof(Selectable));
                    break;

                case GetScrollbarProperty.Property.navigationSelectOnLeft:
                    OutputField(typeof(Selectable));
                    break;

                case GetScrollbarProperty.Property.navigationSelectOnRight:
                    OutputField(typeof(Selectable));
                    break;

                case GetScrollbarProperty.Property.navigationSelectOnUp:
                    OutputField(typeof(Selectable));
                    break;

                case GetScrollbarProperty.Property.numberOfSteps:
                    OutputField(DataType.Integer);
                    break;

                case GetScrollbarProperty.Property.size:
                    OutputField(DataType.Float);
                    break;

                case GetScrollbarProperty.Property.disabledSprite:
                    OutputField(typeof(Sprite));
                    break;

                case GetScrollbarProperty.Property.highlightedSprite:
                    OutputField(typeof(Sprite));
                    break;

                case GetScrollbarProperty.Property.pressedSprite:
                    OutputField(typeof(Sprite));
                    break;

                case GetScrollbarProperty.Property.targetGraphic:
                    OutputField(typeof(Graphic));
                    break;

                case GetScrollbarProperty.Property.transition:
                    OutputField(typeof(Selectable.Transition));
                    break;

                case GetScrollbarProperty.Property.value:
                    OutputField(DataType.Float);
                    break;
            }
        }
    }
}
