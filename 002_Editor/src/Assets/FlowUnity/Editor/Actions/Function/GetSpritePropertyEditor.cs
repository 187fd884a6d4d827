/*
 * Draws the inspector for a GetSpriteProperty action: the source Sprite, a popup of Sprite
 * properties built once from the Property enum, and an output field typed from the chosen
 * property. Unlike the other property editors here, every output is given as a System.Type,
 * including primitive and array types.
 */
using UnityEngine;
using System;
using UnityEditor;

namespace PelreLia {

  [CustomEditor(typeof(GetSpriteProperty), true)]
  sealed class GetSpritePropertyEditor : FunctionEditor {

    readonly static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetSpriteProperty.Property), true);

    SerializedProperty _source, _sourceVar, _property;

    protected override void OnActionGUI() {

      PropertyField("Source", _source, _sourceVar, typeof(Sprite));

      PropertyField("Property", _property, _properties);
      // The cast relies on enum values matching their declaration positions, because
      // enumValueIndex is a position.
      var property = (GetSpriteProperty.Property)_property.enumValueIndex;
      switch (property) {

        case GetSpriteProperty.Property.Border: OutputField(typeof(Vector4)); break;
        case GetSpriteProperty.Property.Bounds: OutputField(typeof(Bounds)); break;
        case GetSpriteProperty.Property.Center: OutputField(typeof(Vector3)); break;
        case GetSpriteProperty.Property.PackingMode: OutputField(typeof(SpritePackingMode)); break;
        case GetSpriteProperty.Property.PackingRotation: OutputField(typeof(SpritePackingRotation)); break;
        case GetSpriteProperty.Property.Pivot: OutputField(typeof(Vector2)); break;
        case GetSpriteProperty.Property.PixelsPerUnit: OutputField(typeof(float)); break;
        case GetSpriteProperty.Property.Rect: OutputField(typeof(Rect)); break;
        case GetSpriteProperty.Property.Texture: OutputField(typeof(Texture2D)); break;
        case GetSpriteProperty.Property.TextureRect: OutputField(typeof(Rect)); break;
        case GetSpriteProperty.Property.Offset: OutputField(typeof(Vector2)); break;
        // Mesh data comes out as arrays: Triangles as ushort indices, and UV and Vertices as
        // Vector2 arrays.
        case GetSpriteProperty.Property.Triangles: OutputField(typeof(ushort[])); break;
        case GetSpriteProperty.Property.UV: OutputField(typeof(Vector2[])); break;
        case GetSpriteProperty.Property.Vertices: OutputField(typeof(Vector2[])); break;
      }
    }
  }

}
