/*
 * Graph function node that reads one Collider2D property and writes it to the output, with the
 * list of choices depending on the collider's concrete shape. The source is the serialized _source
 * if set, otherwise a Collider2D taken from _sourceVar; with neither, the node does nothing.
 * OnExecute tests the collider as BoxCollider2D, CircleCollider2D, EdgeCollider2D and
 * PolygonCollider2D in turn. The first match reads its own enum field and returns, so only one of
 * the five property fields is consulted per run. Any other Collider2D type falls through to
 * _baseProperty.
 */
using UnityEngine;

namespace PelreLia {

  [AddComponentMenu("")]
  [Help("es", "Lee una propiedad del componente Collider2D especificado.")]
  [Help("en", "Gets a property of the specified Collider2D component.")]
  public sealed class GetCollider2DProperty : Function {

    [SerializeField] private Collider2D _source;
    [SerializeField] private Variable _sourceVar;
    /// <summary>
    /// Each shape has its own serialized selection. If the source is changed to another shape, a
    /// different field takes effect while the others keep their stored values.
    /// </summary>
    [SerializeField] private BaseProperty _baseProperty;
    [SerializeField] private BoxProperty _boxProperty;
    [SerializeField] private CircleProperty _circleProperty;
    [SerializeField] private EdgeProperty _edgeProperty;
    [SerializeField] private PolygonProperty _polygonProperty;

    /// <summary>
    /// Reset takes a Collider2D on this GameObject, whichever shape it is, or null if there is
    /// none.
    /// </summary>
    protected override void OnReset() {
      _source = gameObject.GetComponent<Collider2D>();
    }

    protected override void OnExecute() {
      var source = _source;
      // A direct reference wins, and the variable is consulted only when _source is null. In that
      // case it receives null as its fallback.
      if (source == null) {
        source = _sourceVar.GetComponent<Collider2D>(_source);
      }
      if (source == null) { return; }
      // Shared properties are still read through the base Collider2D reference. Only the
      // shape-specific case uses the cast reference; for example, Size reads boxSource.size.
      var boxSource = source as BoxCollider2D;
      if (boxSource != null) {
        switch (_boxProperty) {
          case BoxProperty.AttachedRigidbody: _output.SetValue(source.attachedRigidbody); break;
          case BoxProperty.Bounds: _output.SetValue(source.bounds); break;
          // Enabled and IsTrigger go through SetToggleValue rather than SetValue, and every shape
          // branch follows the same split.
          case BoxProperty.Enabled: _output.SetToggleValue(source.enabled); break;
          case BoxProperty.IsTrigger: _output.SetToggleValue(source.isTrigger); break;
          case BoxProperty.Offset: _output.SetValue(source.offset); break;
          case BoxProperty.ShapeCount: _output.SetValue(source.shapeCount); break;
          case BoxProperty.SharedMaterial: _output.SetValue(source.sharedMaterial); break;
          case BoxProperty.Size: _output.SetValue(boxSource.size); break;
        }
        // This return stops the later shape tests, so a BoxCollider2D never reaches the base
        // switch, even when _baseProperty holds a value.
        return;
      }
      var circleSource = source as CircleCollider2D;
      if (circleSource != null) {
        switch (_circleProperty) {
          case CircleProperty.AttachedRigidbody: _output.SetValue(source.attachedRigidbody); break;
          case CircleProperty.Bounds: _output.SetValue(source.bounds); break;
          case CircleProperty.Enabled: _output.SetToggleValue(source.enabled); break;
          case CircleProperty.IsTrigger: _output.SetToggleValue(source.isTrigger); break;
          case CircleProperty.Offset: _output.SetValue(source.offset); break;
          case CircleProperty.ShapeCount: _output.SetValue(source.shapeCount); break;
          case CircleProperty.SharedMaterial: _output.SetValue(source.sharedMaterial); break;
          case CircleProperty.Radius: _output.SetValue(circleSource.radius); break;
        }
        return;
      }
      var edgeSource = source as EdgeCollider2D;
      if (edgeSource != null) {
        switch (_edgeProperty) {
          case EdgeProperty.AttachedRigidbody: _output.SetValue(source.attachedRigidbody); break;
          case EdgeProperty.Bounds: _output.SetValue(source.bounds); break;
          case EdgeProperty.Enabled: _output.SetToggleValue(source.enabled); break;
          case EdgeProperty.IsTrigger: _output.SetToggleValue(source.isTrigger); break;
          case EdgeProperty.Offset: _output.SetValue(source.offset); break;
          case EdgeProperty.ShapeCount: _output.SetValue(source.shapeCount); break;
          case EdgeProperty.SharedMaterial: _output.SetValue(source.sharedMaterial); break;
          // Case order need not follow the enum. EdgeCount is 9 and PointCount is 10, and each
          // case matches by value.
          case EdgeProperty.PointCount: _output.SetValue(edgeSource.pointCount); break;
          case EdgeProperty.EdgeCount: _output.SetValue(edgeSource.edgeCount); break;
        }
        return;
      }
      var polygonSource = source as PolygonCollider2D;
      if (polygonSource != null) {
        switch (_polygonProperty) {
          case PolygonProperty.AttachedRigidbody: _output.SetValue(source.attachedRigidbody); break;
          case PolygonProperty.Bounds: _output.SetValue(source.bounds); break;
          case PolygonProperty.Enabled: _output.SetToggleValue(source.enabled); break;
          case PolygonProperty.IsTrigger: _output.SetToggleValue(source.isTrigger); break;
          case PolygonProperty.Offset: _output.SetValue(source.offset); break;
          case PolygonProperty.ShapeCount: _output.SetValue(source.shapeCount); break;
          case PolygonProperty.SharedMaterial: _output.SetValue(source.sharedMaterial); break;
          case PolygonProperty.PathCount: _output.SetValue(polygonSource.pathCount); break;
        }
        return;
      }
      // Only colliders outside the four tested shapes reach this point, for example a
      // CapsuleCollider2D or CompositeCollider2D. This is also the only branch that outputs
      // UsedByEffector, again through SetToggleValue.
      switch (_baseProperty) {
        case BaseProperty.AttachedRigidbody: _output.SetValue(source.attachedRigidbody); break;
        case BaseProperty.Bounds: _output.SetValue(source.bounds); break;
        case BaseProperty.Enabled: _output.SetToggleValue(source.enabled); break;
        case BaseProperty.IsTrigger: _output.SetToggleValue(source.isTrigger); break;
        case BaseProperty.Offset: _output.SetValue(source.offset); break;
        case BaseProperty.ShapeCount: _output.SetValue(source.shapeCount); break;
        case BaseProperty.SharedMaterial: _output.SetValue(source.sharedMaterial); break;
        case BaseProperty.UsedByEffector: _output.SetToggleValue(source.usedByEffector); break;
      }
    }

    /// <summary>
    /// Every shape enum repeats these nine members in the same order, so a shared property has the
    /// same stored number in each enum; for example, Offset is 5. Shape-only members therefore
    /// start at 9, as with Size, Radius, EdgeCount and PathCount.
    /// </summary>
    public enum BaseProperty {

      // BUG - ADD NEW PROPERTIES ALWAYS AT THE END, OTHERWISE SERIALIZED PROPERTIES WILL BE LOST

      AttachedRigidbody,
      Bounds,
      Density,
      Enabled,
      IsTrigger,
      Offset,
      ShapeCount,
      SharedMaterial,
      UsedByEffector
    }

    public enum BoxProperty {

      // BUG - ADD NEW PROPERTIES ALWAYS AT THE END, OTHERWISE SERIALIZED PROPERTIES WILL BE LOST

      AttachedRigidbody,
      Bounds,
      Density,
      Enabled,
      IsTrigger,
      Offset,
      ShapeCount,
      SharedMaterial,
      UsedByEffector,
      Size
    }

    public enum CircleProperty {

      // BUG - ADD NEW PROPERTIES ALWAYS AT THE END, OTHERWISE SERIALIZED PROPERTIES WILL BE LOST

      AttachedRigidbody,
      Bounds,
      Density,
      Enabled,
      IsTrigger,
      Offset,
      ShapeCount,
      SharedMaterial,
      UsedByEffector,
      Radius
    }

    public enum EdgeProperty {

      // BUG - ADD NEW PROPERTIES ALWAYS AT THE END, OTHERWISE SERIALIZED PROPERTIES WILL BE LOST

      AttachedRigidbody,
      Bounds,
      Density,
      Enabled,
      IsTrigger,
      Offset,
      ShapeCount,
      SharedMaterial,
      UsedByEffector,
      EdgeCount,
      PointCount
    }

    public enum PolygonProperty {

      // BUG - ADD NEW PROPERTIES ALWAYS AT THE END, OTHERWISE SERIALIZED PROPERTIES WILL BE LOST

      AttachedRigidbody,
      Bounds,
      Density,
      Enabled,
      IsTrigger,
      Offset,
      ShapeCount,
      SharedMaterial,
      UsedByEffector,
      PathCount
    }


  }

}
