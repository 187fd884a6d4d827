/*
 * Graph function node that reads one setting of a UI CanvasScaler, chosen by _property, and writes
 * it to the output. The scaler is resolved through _sourceVar with _source as fallback. A null
 * result ends execution without touching the output. Values go out with their own types, for
 * instance a Vector2 for ReferenceResolution and a float for MatchWidthOrHeight.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PelreLia {
  [AddComponentMenu("")]
  [Help("es", "Lee una propiedad del componente Canvas Scaler especificado.")]
  [Help("en", "Gets a property of the specified Canvas Scaler component.")]
  public sealed class GetCanvasScalerProperty : Function {

    [SerializeField] private CanvasScaler _source;
    [SerializeField] private Variable _sourceVar;
    [SerializeField] private Property _property;

    /// <summary>
    /// Reset takes the CanvasScaler on this node's GameObject, or null when there is none.
    /// </summary>
    protected override void OnReset() {
      _source = gameObject.GetComponent<CanvasScaler>();
    }

    protected override void OnExecute() {
      var source = _sourceVar.GetComponent<CanvasScaler>(_source);
      if (source == null) { return; }
      switch (_property) {
        case Property.DefaultSpriteDPI: _output.SetValue(source.defaultSpriteDPI); break;
        case Property.DynamicPixelsPerUnit: _output.SetValue(source.dynamicPixelsPerUnit); break;
        case Property.FallbackScreenDPI: _output.SetValue(source.fallbackScreenDPI); break;
        case Property.MatchWidthOrHeight: _output.SetValue(source.matchWidthOrHeight); break;
        case Property.PhysicalUnit: _output.SetValue(source.physicalUnit); break;
        case Property.ReferencePixelsPerUnit: _output.SetValue(source.referencePixelsPerUnit); break;
        case Property.ReferenceResolution: _output.SetValue(source.referenceResolution); break;
        case Property.ScaleFactor: _output.SetValue(source.scaleFactor); break;
        case Property.ScreenMatchMode: _output.SetValue(source.screenMatchMode); break;
        case Property.UiScaleMode: _output.SetValue(source.uiScaleMode); break;
      }
    }

    /// <summary>
    /// Saved nodes hold the member's integer value, so ScaleFactor is stored as 7 and UiScaleMode
    /// as 9.
    /// </summary>
    public enum Property {

      // BUG - ADD NEW PROPERTIES ALWAYS AT THE END, OTHERWISE SERIALIZED PROPERTIES WILL BE LOST

      DefaultSpriteDPI,
      DynamicPixelsPerUnit,
      FallbackScreenDPI,
      MatchWidthOrHeight,
      PhysicalUnit,
      ReferencePixelsPerUnit,
      ReferenceResolution,
      ScaleFactor,
      ScreenMatchMode,
      UiScaleMode
    }

  }

}
