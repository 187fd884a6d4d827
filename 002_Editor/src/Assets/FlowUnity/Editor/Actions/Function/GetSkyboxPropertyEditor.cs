/*
 * Draws the inspector for a GetSkyboxProperty action: a source Skybox field, a property popup and,
 * for the Material property, a Material output field; a selected index outside the cases draws no
 * output.
 */
using UnityEngine;
using UnityEditor;

namespace PelreLia {
  [CustomEditor(typeof(GetSkyboxProperty), true)]
  sealed class GetSkyboxPropertyEditor : FunctionEditor {

    readonly static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetSkyboxProperty.Property), true);

    SerializedProperty _source, _sourceVar, _property;

    protected override void OnActionGUI() {

      PropertyField("Source", _source, _sourceVar, typeof(Skybox));

      PropertyField("Property", _property, _properties);
      var property = (GetSkyboxProperty.Property)_property.enumValueIndex;
      switch (property) {
        case GetSkyboxProperty.Property.Material: OutputField(typeof(Material)); break;
      }
    }
  }

}
