/*
 * Draws the inspector for a GetSliderProperty action. It shows a field for the source Slider,
 * given directly or through a variable, and a popup naming which slider property to read. It then
 * shows an output field whose type follows the chosen property. The popup labels come from the
 * Property enum, and the selected index is cast back to that enum to pick the output type.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEditor;

namespace PelreLia {

  [CustomEditor(typeof(GetSliderProperty), true)]
  sealed class GetSliderPropertyEditor : FunctionEditor {

    /// <summary>
    /// Built once in the static initializer and shared by every open inspector of this type.
    /// </summary>
    readonly static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetSliderProperty.Property), true);

    /// <summary>
    /// _source and _sourceVar are handed together to one PropertyField call, while _property holds
    /// the selected Property member.
    /// </summary>
    SerializedProperty _source, _sourceVar, _property;

    protected override void OnActionGUI() {

      PropertyField("Source", _source, _sourceVar, typeof(Slider));

      PropertyField("Property", _property, _properties);
      // enumValueIndex is a position in the enum's declared member list, not its numeric value, so
      // this cast is right only while Property members keep the values 0, 1, 2 and so on in
      // declaration order.
      var property = (GetSliderProperty.Property)_property.enumValueIndex;
      // Each case picks the output type for one property; for example, choosing Direction gives
      // its index, which casts to Property.Direction and leads to
      // OutputField(typeof(Slider.Direction)). With no default, an index that has no case draws no
      // output field.
      switch (property) {

        case GetSliderProperty.Property.Normalized: OutputField(DataType.Float); break;
        case GetSliderProperty.Property.Value: OutputField(DataType.Float); break;
        case GetSliderProperty.Property.MinValue: OutputField(DataType.Float); break;
        case GetSliderProperty.Property.MaxValue: OutputField(DataType.Float); break;
        // Object-valued properties pass a System.Type such as Animator or RectTransform, while
        // plain values pass a DataType member.
        case GetSliderProperty.Property.Animator: OutputField(typeof(Animator)); break;
        case GetSliderProperty.Property.AllowDragging: OutputField(DataType.Boolean); break;
        case GetSliderProperty.Property.DragPosition: OutputField(DataType.Vector2); break;
        case GetSliderProperty.Property.Interactable: OutputField(DataType.Boolean); break;
        case GetSliderProperty.Property.NumberOfSteps: OutputField(DataType.Float); break;
        case GetSliderProperty.Property.SnapTolerance: OutputField(DataType.Float); break;
        case GetSliderProperty.Property.StepSize: OutputField(DataType.Float); break;
        case GetSliderProperty.Property.Direction: OutputField(typeof(Slider.Direction)); break;
        case GetSliderProperty.Property.Handle: OutputField(typeof(RectTransform)); break;
        case GetSliderProperty.Property.FillTransform: OutputField(typeof(RectTransform)); break;
        case GetSliderProperty.Property.FillImage: OutputField(typeof(Image)); break;
        case GetSliderProperty.Property.FillRect: OutputField(DataType.Rect); break;
        case GetSliderProperty.Property.WholeNumbers: OutputField(DataType.Boolean); break;
        case GetSliderProperty.Property.Navigation: OutputField(DataType.Boolean); break;
        case GetSliderProperty.Property.NavigationMode: OutputField(typeof(Navigation.Mode)); break;
        case GetSliderProperty.Property.SelectOnDown: OutputField(typeof(Selectable)); break;
        case GetSliderProperty.Property.SelectOnLeft: OutputField(typeof(Selectable)); break;
        case GetSliderProperty.Property.SelectOnRight: OutputField(typeof(Selectable)); break;
        case GetSliderProperty.Property.SelectOnUp: OutputField(typeof(Selectable)); break;
        case GetSliderProperty.Property.IsPointerInside: OutputField(DataType.Boolean); break;
        case GetSliderProperty.Property.HighlightedSprite: OutputField(typeof(Sprite)); break;
        case GetSliderProperty.Property.PressedSprite: OutputField(typeof(Sprite)); break;
        case GetSliderProperty.Property.DisabledSprite: OutputField(typeof(Sprite)); break;
        case GetSliderProperty.Property.TargetGraphic: OutputField(typeof(Graphic)); break;
        case GetSliderProperty.Property.Transition: OutputField(typeof(Selectable.Transition)); break;
        case GetSliderProperty.Property.IsHighlighted: OutputField(DataType.Boolean); break;
        case GetSliderProperty.Property.OnValueChanged: OutputField(DataType.Rect); break;
      }
    }
  }

}
