/*
 * Graph function node that reads one property of a Camera, chosen by the serialized _property
 * enum, and writes it to the node's output. OnExecute uses the serialized _source reference first.
 * Only when that is null does it ask _sourceVar for a Camera component. If neither yields a
 * camera, the output is left untouched. Otherwise a single switch branch hands that property's
 * value straight to _output.SetValue.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace PelreLia {

  [AddComponentMenu("")]
  [Help("es", "Lee una propiedad del componente Camera especificado.")]
  [Help("en", "Gets a property of the specified Camera component.")]
  public sealed class GetCameraProperty : Function {

    /// <summary>
    /// FormerlySerializedAs lets scenes that saved this field under its earlier name still load
    /// into it. The attribute on _sourceVar below does the same.
    /// </summary>
    [SerializeField, FormerlySerializedAs("_target")] private Camera _source;
    [SerializeField, FormerlySerializedAs("_targetVar")] private Variable _sourceVar;
    [SerializeField] private Property _property;

    /// <summary>
    /// Reset fills the source with Camera.main, the first enabled camera tagged MainCamera. It
    /// stays null when no such camera exists.
    /// </summary>
    protected override void OnReset() {
      _source = Camera.main;
    }

    protected override void OnExecute() {
      var source = _source;
      // A direct reference wins, and the variable lookup runs only when no camera was assigned. At
      // that point _source is null, so the fallback passed to the lookup is null as well.
      if (source == null) {
        source = _sourceVar.GetComponent<Camera>(_source);
      }
      if (source == null) { return; }
      // Each value goes out with the Camera property's own type: float for Aspect and Depth, int
      // for CullingMask, bool for Enabled, Rect for PixelRect and Rect.
      switch (_property) {
        case Property.ActualRenderingPath: _output.SetValue(source.actualRenderingPath); break;
        case Property.Aspect: _output.SetValue(source.aspect); break;
        case Property.BackgroundColor: _output.SetValue(source.backgroundColor); break;
        case Property.ClearFlags: _output.SetValue(source.clearFlags); break;
        case Property.CullingMask: _output.SetValue(source.cullingMask); break;
        case Property.Depth: _output.SetValue(source.depth); break;
        case Property.DepthTextureMode: _output.SetValue(source.depthTextureMode); break;
        case Property.Enabled: _output.SetValue(source.enabled); break;
        case Property.EventMask: _output.SetValue(source.eventMask); break;
        case Property.FarClipPlane: _output.SetValue(source.farClipPlane); break;
        case Property.FieldOfView: _output.SetValue(source.fieldOfView); break;
        // The HDR option reads allowHDR, so here the enum member name and the Camera property name
        // differ.
        case Property.HDR: _output.SetValue(source.allowHDR); break;
        case Property.LayerCullDistances: break;
        case Property.LayerCullSpherical: _output.SetValue(source.layerCullSpherical); break;
        case Property.NearClipPlane: _output.SetValue(source.nearClipPlane); break;
        case Property.Ortographic: _output.SetValue(source.orthographic); break;
        case Property.OrtographicSize: _output.SetValue(source.orthographicSize); break;
        // pixelHeight and pixelWidth are fetched through RuntimeReflection by name, and the
        // returned object is unboxed with an int cast. The cast throws if the lookup gives back
        // null or a boxed value of another type.
        case Property.PixelHeight: _output.SetValue((int)RuntimeReflection.GetPropertyValue(typeof(Camera), source, "pixelHeight")); break;
        case Property.PixelRect: _output.SetValue(source.pixelRect); break;
        case Property.PixelWidth: _output.SetValue((int)RuntimeReflection.GetPropertyValue(typeof(Camera), source, "pixelWidth")); break;
        case Property.Rect: _output.SetValue(source.rect); break;
        case Property.RenderingPath: _output.SetValue(source.renderingPath); break;
        case Property.StereoConvergence: _output.SetValue(source.stereoConvergence); break;
        case Property.StereoEnabled: _output.SetValue(source.stereoEnabled); break;
        case Property.StereoSeparation: _output.SetValue(source.stereoSeparation); break;
        case Property.TargetTexture: _output.SetValue(source.targetTexture); break;
        case Property.TransparencySortMode: _output.SetValue(source.transparencySortMode); break;
        case Property.UseOcclusionCulling: _output.SetValue(source.useOcclusionCulling); break;
        case Property.Velocity: _output.SetValue(source.velocity); break;
      }
    }

    /// <summary>
    /// Saved nodes hold the member's integer position. For example, HDR is stored as 11 and
    /// Velocity as 28.
    /// </summary>
    public enum Property {

      // BUG - ADD NEW PROPERTIES ALWAYS AT THE END, OTHERWISE SERIALIZED PROPERTIES WILL BE LOST

      ActualRenderingPath,
      Aspect,
      BackgroundColor,
      ClearFlags,
      CullingMask,
      Depth,
      DepthTextureMode,
      Enabled,
      EventMask,
      FarClipPlane,
      FieldOfView,
      HDR,
      LayerCullDistances,
      LayerCullSpherical,
      NearClipPlane,
      Ortographic,
      OrtographicSize,
      PixelHeight,
      PixelRect,
      PixelWidth,
      Rect,
      RenderingPath,
      StereoConvergence,
      StereoEnabled,
      StereoSeparation,
      TargetTexture,
      TransparencySortMode,
      UseOcclusionCulling,
      Velocity
    }

  }

}
