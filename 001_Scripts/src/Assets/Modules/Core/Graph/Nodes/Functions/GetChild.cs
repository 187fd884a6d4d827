/*
 * Graph function node that writes one child GameObject of a target, picked by index, to its
 * output.
 */
using UnityEngine;

namespace PelreLia {

  [AddComponentMenu("")]
  [Help("es", "Obtiene un hijo del GameObject especificado.")]
  [Help("en", "Gets a child of the specified GameObject.")]
  public sealed class GetChild : Function {

    [SerializeField] private GameObject _target;
    [SerializeField] private Variable _targetVar;
    [SerializeField] private int _childIndex;
    [SerializeField] private Variable _childIndexVar;

    protected override void OnReset() {
      _target = gameObject;
    }

    protected override void OnExecute() {
      if (_output == null) { return; }
      var target = _targetVar.GetValue(_target) as GameObject;
      if (target == null) { return; }
      var childrenCount = target.transform.childCount;
      if (childrenCount == 0) { return; }
      var childIndex = _childIndexVar.GetValue(_childIndex);
      // Out-of-range indices are clamped rather than rejected. With 3 children, -2 gives child 0
      // and 5 gives child 2. The earlier zero-children return keeps the upper bound from becoming
      // -1.
      childIndex = Mathf.Clamp(childIndex, 0, childrenCount - 1);
      _output.SetValue(target.transform.GetChild(childIndex).gameObject);
    }

  }

}
