/*
 * Graph function node that copies one CharacterController property, selected by _property, into
 * the node's output. It asks _sourceVar for the controller, with the serialized _source as
 * fallback, and stops when neither gives one. Each case forwards the value as the controller types
 * it. That means a Rigidbody for AttachedRigidbody, Vector3 for Center and Velocity,
 * CollisionFlags for CollisionFlags, floats for the size and slope settings, and bools for the
 * flags.
 */
using UnityEngine;

namespace PelreLia {

  [AddComponentMenu("")]
  [Help("es", "Lee una propiedad del componente CharacterController especificado.")]
  [Help("en", "Gets a property of the specified CharacterController component.")]
  public sealed class GetCharacterControllerProperty : Function {

    [SerializeField] private CharacterController _source;
    [SerializeField] private Variable _sourceVar;
    [SerializeField] private Property _property;

    /// <summary>
    /// Reset takes the CharacterController on this node's GameObject, or null if it has none.
    /// </summary>
    protected override void OnReset() {
      _source = gameObject.GetComponent<CharacterController>();
    }

    protected override void OnExecute() {
      var source = _sourceVar.GetComponent<CharacterController>(_source);
      if (source == null) { return; }
      switch (_property) {
        case Property.AttachedRigidbody: _output.SetValue(source.attachedRigidbody); break;
        case Property.Bounds: _output.SetValue(source.bounds); break;
        case Property.Center: _output.SetValue(source.center); break;
        // collisionFlags and isGrounded describe the controller's last Move call. What this node
        // reports therefore depends on when it runs relative to that movement.
        case Property.CollisionFlags: _output.SetValue(source.collisionFlags); break;
        case Property.ContactOffset: _output.SetValue(source.contactOffset); break;
        case Property.DetectCollisions: _output.SetValue(source.detectCollisions); break;
        case Property.Enabled: _output.SetValue(source.enabled); break;
        case Property.Height: _output.SetValue(source.height); break;
        case Property.IsGrounded: _output.SetValue(source.isGrounded); break;
        case Property.IsTrigger: _output.SetValue(source.isTrigger); break;
        case Property.Material: _output.SetValue(source.material); break;
        case Property.Radius: _output.SetValue(source.radius); break;
        case Property.SharedMaterial: _output.SetValue(source.sharedMaterial); break;
        case Property.SlopeLimit: _output.SetValue(source.slopeLimit); break;
        case Property.StepOffset: _output.SetValue(source.stepOffset); break;
        case Property.Velocity: _output.SetValue(source.velocity); break;
        case Property.SkinWidth: _output.SetValue(source.skinWidth); break;
      }
    }

    /// <summary>
    /// SkinWidth is stored as 16 and Velocity as 15. The switch matches each case by value, so the
    /// order of the cases does not matter.
    /// </summary>
    public enum Property {

      // BUG - ADD NEW PROPERTIES ALWAYS AT THE END, OTHERWISE SERIALIZED PROPERTIES WILL BE LOST

      AttachedRigidbody,
      Bounds,
      Center,
      CollisionFlags,
      ContactOffset,
      DetectCollisions,
      Enabled,
      Height,
      IsGrounded,
      IsTrigger,
      Material,
      Radius,
      SharedMaterial,
      SlopeLimit,
      StepOffset,
      Velocity,
      SkinWidth
    }

  }

}
