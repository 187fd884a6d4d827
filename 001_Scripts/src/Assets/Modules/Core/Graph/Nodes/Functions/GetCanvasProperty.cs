/*
 * Graph function node that copies one Canvas property, picked by the serialized _property enum,
 * into the node's output. OnExecute asks _sourceVar for the Canvas, handing it _source as the
 * fallback. It returns without writing when that yields null. Each switch case forwards the
 * property value with the type the Canvas exposes: bools for the pixel-perfect and sorting flags,
 * int for sorting order and layer ID, a Camera for WorldCamera.
 */
using UnityEngine;

namespace PelreLia {
  [AddComponentMenu("")]
  [Help("es", "Lee una propiedad del componente Canvas especificado.")]
  [Help("en", "Gets a property of the specified Canvas component.")]
  public sealed class GetCanvasProperty : Function {

    [SerializeField] private Canvas _source;
    [SerializeField] private Variable _sourceVar;
    [SerializeField] private Property _property;

    /// <summary>
    /// Reset picks up a Canvas on this node's own GameObject, leaving null when there is none.
    /// </summary>
    protected override void OnReset() {
      _source = gameObject.GetComponent<Canvas>();
    }

    protected override void OnExecute() {
      var source = _sourceVar.GetComponent<Canvas>(_source);
      if (source == null) { return; }
      switch (_property) {
        case Property.CachedSortingLayerValue: _output.SetValue(source.cachedSortingLayerValue); break;
        case Property.IsRootCanvas: _output.SetValue(source.isRootCanvas); break;
        case Property.OverridePixelPerfect: _output.SetValue(source.overridePixelPerfect); break;
        case Property.OverrideSorting: _output.SetValue(source.overrideSorting); break;
        case Property.PixelPerfect: _output.SetValue(source.pixelPerfect); break;
        case Property.PixelRect: _output.SetValue(source.pixelRect); break;
        case Property.PlaneDistance: _output.SetValue(source.planeDistance); break;
        case Property.ReferencePixelsPerUnit: _output.SetValue(source.referencePixelsPerUnit); break;
        case Property.RenderMode: _output.SetValue(source.renderMode); break;
        case Property.RenderOrder: _output.SetValue(source.renderOrder); break;
        case Property.ScaleFactor: _output.SetValue(source.scaleFactor); break;
        case Property.SortingLayerID: _output.SetValue(source.sortingLayerID); break;
        // SortingLayerName is the only case here that passes a second argument, null, to SetValue
        // alongside the layer name string.
        case Property.SortingLayerName: _output.SetValue(source.sortingLayerName, null); break;
        case Property.SortingOrder: _output.SetValue(source.sortingOrder); break;
        case Property.WorldCamera: _output.SetValue(source.worldCamera); break;
      }
    }

    /// <summary>
    /// Saved nodes keep the member's integer value. For example, SortingLayerName is stored as 12
    /// and WorldCamera as 14.
    /// </summary>
    public enum Property {

      // BUG - ADD NEW PROPERTIES ALWAYS AT THE END, OTHERWISE SERIALIZED PROPERTIES WILL BE LOST

      CachedSortingLayerValue,
      IsRootCanvas,
      OverridePixelPerfect,
      OverrideSorting,
      PixelPerfect,
      PixelRect,
      PlaneDistance,
      ReferencePixelsPerUnit,
      RenderMode,
      RenderOrder,
      ScaleFactor,
      SortingLayerID,
      SortingLayerName,
      SortingOrder,
      WorldCamera
    }

  }

}
