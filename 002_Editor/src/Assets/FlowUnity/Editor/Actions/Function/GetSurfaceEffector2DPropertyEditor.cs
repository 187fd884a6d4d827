/*
 * Draws the inspector for a GetSurfaceEffector2DProperty action: a SurfaceEffector2D source, a
 * property popup built once from the Property enum, and an output field whose DataType follows the
 * chosen property. The cast from enumValueIndex assumes enum members keep their declaration
 * positions as values, and an index with no case draws no output field.
 */
using UnityEngine;
using System;
using UnityEditor;

namespace PelreLia {

  [CustomEditor(typeof(GetSurfaceEffector2DProperty), true)]
  sealed class GetSurfaceEffector2DPropertyEditor : FunctionEditor {

    readonly static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetSurfaceEffector2DProperty.Property), true);

    SerializedProperty _source, _sourceVar, _property;

    protected override void OnActionGUI() {

      PropertyField("Source", _source, _sourceVar, typeof(SurfaceEffector2D));

      PropertyField("Property", _property, _properties);
      var property = (GetSurfaceEffector2DProperty.Property)_property.enumValueIndex;
      switch (property) {

        case GetSurfaceEffector2DProperty.Property.Enabled: OutputField(DataType.Toggle); break;
        case GetSurfaceEffector2DProperty.Property.SpeedSpeed: OutputField(DataType.Float); break;
        case GetSurfaceEffector2DProperty.Property.SpeedVariation: OutputField(DataType.Float); break;
        case GetSurfaceEffector2DProperty.Property.ForceScale: OutputField(DataType.Float); break;
        // Both contact flags read as plain booleans, while speeds, variation and force scale read
        // as floats.
        case GetSurfaceEffector2DProperty.Property.UseContactForce: OutputField(DataType.Boolean); break;
        case GetSurfaceEffector2DProperty.Property.UseFriction: OutputField(DataType.Boolean); break;
        case GetSurfaceEffector2DProperty.Property.SpeedDirection: OutputField(DataType.Float); break;
        case GetSurfaceEffector2DProperty.Property.Speed: OutputField(DataType.Float); break;
      }
    }
  }

}
