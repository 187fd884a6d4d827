/*
 * Graph function node that finds the point on a Bounds or Collider nearest to a reference position
 * and writes that Vector3 to the output. OnExecute first resolves the reference point, either from
 * a Transform's world position or from a Vector3 value, depending on _toType. It then measures
 * against the shape chosen by _onType. A missing Transform or Collider ends the run with nothing
 * written.
 */
using UnityEngine;

namespace PelreLia {

  [AddComponentMenu("")]
  [Help("es", "Obtiene el punto más cercano en el Bounds o Collider especificado.")]
  [Help("en", "Gets the closest point on the specified Bounds or Collider.")]
  public sealed class GetClosestPoint : Function {

    [SerializeField] private ToType _toType;
    [SerializeField] private Transform _transform;
    [SerializeField] private Variable _transformVar;
    [SerializeField] private Vector3 _point;
    [SerializeField] private Variable _pointVar;
    [SerializeField] private OnType _onType;
    [SerializeField] private Bounds _bounds;
    [SerializeField] private Variable _boundsVar;
    [SerializeField] private Collider _collider;
    [SerializeField] private Variable _colliderVar;

    protected override void OnExecute() {
      if (_output == null) { return; }
      // Get 'to' point:
      var to = Vector3.zero;
      switch (_toType) {
        case ToType.Transform:
          var t = _transformVar.GetComponent<Transform>(_transform);
          if (t == null) { return; }
          to = t.position;
          break;
        case ToType.Point:
          to = _pointVar.GetValue(_point);
          break;
      }
      // Calculate closest point:
      var result = Vector3.zero;
      // For either shape, a reference point that already lies inside comes back unchanged.
      switch (_onType) {
        case OnType.Bounds:
          // Bounds is a value type, so there is no null check here. A default Bounds has zero size
          // at the origin and returns the origin for any point.
          result = _boundsVar.GetValue(_bounds).ClosestPoint(to);
          break;
        case OnType.Collider:
          var c = _colliderVar.GetComponent<Collider>(_collider);
          if (c == null) { return; }
          result = c.ClosestPoint(to);
          break;
      }
      // Output:
      _output.SetValue(result);
    }

    public enum OnType {
      Bounds,
      Collider
    }

    public enum ToType {
      Point,
      Transform
    }

  }

}
