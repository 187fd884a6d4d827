/*
 * Graph function node that reads alpha, blocksRaycasts, ignoreParentGroups or interactable from a
 * CanvasGroup into its output. It resolves the group through _sourceVar with the serialized
 * _source as fallback, and does nothing when none resolves.
 */
using UnityEngine;

namespace PelreLia {

  [AddComponentMenu("")]
  [Help("es", "Lee una propiedad del componente CanvasGroup especificado.")]
  [Help("en", "Gets a property of the specified CanvasGroup component.")]
  public sealed class GetCanvasGroupProperty : Function {

    [SerializeField] private CanvasGroup _source;
    [SerializeField] private Variable _sourceVar;
    [SerializeField] private Property _property;

    /// <summary>
    /// Reset defaults the source to a CanvasGroup on this node's own GameObject, or null if there
    /// is none.
    /// </summary>
    protected override void OnReset() {
      _source = gameObject.GetComponent<CanvasGroup>();
    }

    protected override void OnExecute() {
      var source = _sourceVar.GetComponent<CanvasGroup>(_source);
      if (source == null) { return; }
      switch (_property) {
        case Property.Alpha: _output.SetValue(source.alpha); break;
        case Property.BlocksRaycasts: _output.SetValue(source.blocksRaycasts); break;
        case Property.IgnoreParentGroups: _output.SetValue(source.ignoreParentGroups); break;
        case Property.Interactable: _output.SetValue(source.interactable); break;
      }
    }

    /// <summary>
    /// Unity stores the selected member as its integer value, for example Interactable as 3.
    /// Reordering these members would change which property existing nodes read.
    /// </summary>
    public enum Property {
      Alpha,
      BlocksRaycasts,
      IgnoreParentGroups,
      Interactable
    }

  }

}
