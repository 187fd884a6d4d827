/*
 * Writes one chosen setting of a Collider when the action executes. The target is the serialized
 * _target or, when that is null, whatever _targetVar resolves; if neither yields a collider,
 * nothing happens. The concrete shape is tested in a fixed order: box, sphere, capsule, mesh,
 * wheel, terrain. The matching shape decides which per-shape property enum is read, so one
 * serialized action can hold a choice for every shape while only one applies. The new value is
 * whatever _valueVar.GetValue returns for the serialized literal of the matching data type, and a
 * collider of any other shape is left unchanged.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Establece una propiedad del componente Collider especificado.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified Collider.")]
    [Help("es", "Modifica una propiedad del componente Collider especificado.")]
    public sealed class SetColliderProperty : Action
    {
        /// <summary>
        /// Collider assigned directly. When it is null, OnExecute asks _targetVar for one instead.
        /// </summary>
        [SerializeField]
        Collider _target;

        /// <summary>
        /// Consulted only when _target is null. Its GetComponent&lt;Collider&gt; lookup receives
        /// _target as its argument.
        /// </summary>
        [SerializeField]
        Variable _targetVar;

        [SerializeField]
        ColliderProperty _baseProperty;

        /// <summary>
        /// Setting to write when the resolved collider is a BoxCollider. The sibling enum fields
        /// below do the same for the other shapes, and only the one matching the runtime type is
        /// read.
        /// </summary>
        [SerializeField]
        BoxColliderProperty _boxProperty;

        [SerializeField]
        SphereColliderProperty _sphereProperty;

        [SerializeField]
        CapsuleColliderProperty _capsuleProperty;

        [SerializeField]
        MeshColliderProperty _meshProperty;

        [SerializeField]
        WheelColliderProperty _wheelProperty;

        [SerializeField]
        TerrainColliderProperty _terrainProperty;

        /// <summary>
        /// Literal values, one per data type. Each case reads only the field of its property's
        /// type: Radius reads _floatValue and Center reads _vector3Value, so the other literals are
        /// ignored for that run.
        /// </summary>
        [SerializeField]
        Vector3 _vector3Value;

        [SerializeField]
        bool _boolValue;

        [SerializeField]
        PhysicMaterial _materialValue;

        [SerializeField]
        float _floatValue;

        [SerializeField]
        Axis _axisValue;

        [SerializeField]
        Mesh _meshValue;

        [SerializeField]
        TerrainData _terrainDataValue;

        /// <summary>
        /// Every write passes the matching literal field to this variable's GetValue, and the
        /// result of that call is what gets assigned.
        /// </summary>
        [SerializeField]
        Variable _valueVar;

        /// <summary>
        /// Defaults the target to a Collider on this action's own GameObject. If there is none, the
        /// field becomes null and OnExecute falls back to _targetVar.
        /// </summary>
        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Collider>();
        }

        protected override void OnExecute()
        {
            var collider = _target;
            // The directly assigned collider takes priority. Only a null _target sends the lookup
            // through _targetVar.
            if (collider == null)
            {
                collider = _targetVar.GetComponent<Collider>(_target);
            }

            // Neither source produced a collider, so the action ends without touching anything.
            if (collider == null)
            {
                return;
            }

            // Shapes are tested one at a time with as-casts, and each branch returns, so only the
            // enum field for the matched shape is consulted. Example: a BoxCollider with
            // _boxProperty = Size and _vector3Value = (1, 2, 1) reaches the Size case and gets the
            // size returned by GetValue((1, 2, 1)).
            var box = collider as BoxCollider;
            if (box != null)
            {
                switch (_boxProperty)
                {
                    case BoxColliderProperty.Center:
                        box.center = _valueVar.GetValue(_vector3Value);
                        break;
                    case BoxColliderProperty.Enabled:
                        // Enabled, IsTrigger and the two material settings belong to every
                        // Collider, so they are written through the base reference rather than the
                        // shape-typed one.
                        collider.enabled = _valueVar.GetValue(_boolValue);
                        break;
                    case BoxColliderProperty.IsTrigger:
                        collider.isTrigger = _valueVar.GetValue(_boolValue);
                        break;
                    case BoxColliderProperty.Material:
                        // The as-cast turns any result that is not a PhysicMaterial into null, and
                        // that null is what gets assigned.
                        collider.material = _valueVar.GetValue(_materialValue) as PhysicMaterial;
                        break;
                    case BoxColliderProperty.SharedMaterial:
                        collider.sharedMaterial = _valueVar.GetValue(_materialValue) as PhysicMaterial;
                        break;
                    case BoxColliderProperty.Size:
                        box.size = _valueVar.GetValue(_vector3Value);
                        break;
                    case BoxColliderProperty.ContactOffset:
                        // ContactOffset is a base Collider property reached here through the box
                        // reference. The wheel and terrain branches reach it through collider
                        // instead, with the same effect.
                        box.contactOffset = _valueVar.GetValue(_floatValue);
                        break;
                }
                return;
            }

            // Reached only when the collider is not a BoxCollider. Sphere settings use
            // _sphereProperty, and the box choice is ignored.
            var sphere = collider as SphereCollider;
            if (sphere != null)
            {
                switch (_sphereProperty)
                {
                    case SphereColliderProperty.Center:
                        sphere.center = _valueVar.GetValue(_vector3Value);
                        break;
                    case SphereColliderProperty.Enabled:
                        collider.enabled = _valueVar.GetValue(_boolValue);
                        break;
                    case SphereColliderProperty.IsTrigger:
                        collider.isTrigger = _valueVar.GetValue(_boolValue);
                        break;
                    case SphereColliderProperty.Material:
                        collider.material = _valueVar.GetValue(_materialValue) as PhysicMaterial;
                        break;
                    case SphereColliderProperty.Radius:
                        sphere.radius = _valueVar.GetValue(_floatValue);
                        break;
                    case SphereColliderProperty.SharedMaterial:
                        collider.sharedMaterial = _valueVar.GetValue(_materialValue) as PhysicMaterial;
                        break;
                    case SphereColliderProperty.ContactOffset:
                        sphere.contactOffset = _valueVar.GetValue(_floatValue);
                        break;
                }
                return;
            }

            // Capsules are the one shape whose settings include an axis, fed by _axisValue.
            var capsule = collider as CapsuleCollider;
            if (capsule != null)
            {
                switch (_capsuleProperty)
                {
                    case CapsuleColliderProperty.Center:
                        capsule.center = _valueVar.GetValue(_vector3Value);
                        break;
                    case CapsuleColliderProperty.Direction:
                        // The result is cast to Axis and then to its underlying integer, because
                        // CapsuleCollider.direction is an int axis index. The Axis member's
                        // numeric value is what gets stored.
                        capsule.direction = (int)(Axis)_valueVar.GetValue(_axisValue);
                        break;
                    case CapsuleColliderProperty.Enabled:
                        collider.enabled = _valueVar.GetValue(_boolValue);
                        break;
                    case CapsuleColliderProperty.Height:
                        capsule.height = _valueVar.GetValue(_floatValue);
                        break;
                    case CapsuleColliderProperty.IsTrigger:
                        collider.isTrigger = _valueVar.GetValue(_boolValue);
                        break;
                    case CapsuleColliderProperty.Material:
                        collider.material = _valueVar.GetValue(_materialValue) as PhysicMaterial;
                        break;
                    case CapsuleColliderProperty.Radius:
                        capsule.radius = _valueVar.GetValue(_floatValue);
                        break;
                    case CapsuleColliderProperty.SharedMaterial:
                        collider.sharedMaterial = _valueVar.GetValue(_materialValue) as PhysicMaterial;
                        break;
                    case CapsuleColliderProperty.ContactOffset:
                        capsule.contactOffset = _valueVar.GetValue(_floatValue);
                        break;
                }
                return;
            }

            // Mesh colliders add Convex, which reads _boolValue, and SharedMesh, which reads
            // _meshValue.
            var mesh = collider as MeshCollider;
            if (mesh != null)
            {
                switch (_meshProperty)
                {
                    case MeshColliderProperty.Convex:
                        mesh.convex = _valueVar.GetValue(_boolValue);
                        break;
                    case MeshColliderProperty.Enabled:
                        collider.enabled = _valueVar.GetValue(_boolValue);
                        break;
                    case MeshColliderProperty.IsTrigger:
                        collider.isTrigger = _valueVar.GetValue(_boolValue);
                        break;
                    case MeshColliderProperty.Material:
                        collider.material = _valueVar.GetValue(_materialValue) as PhysicMaterial;
                        break;
                    case MeshColliderProperty.SharedMaterial:
                        collider.sharedMaterial = _valueVar.GetValue(_materialValue) as PhysicMaterial;
                        break;
                    case MeshColliderProperty.SharedMesh:
                        // As with materials, the as-cast means any result that is not a Mesh is
                        // assigned as null.
                        mesh.sharedMesh = _valueVar.GetValue(_meshValue) as Mesh;
                        break;
                    case MeshColliderProperty.ContactOffset:
                        mesh.contactOffset = _valueVar.GetValue(_floatValue);
                        break;
                }
                return;
            }

            // Wheel settings mostly reuse the float literal. The cases for settings with no
            // matching literal field leave the wheel unchanged.
            var wheel = collider as WheelCollider;
            if (wheel != null)
            {
                switch (_wheelProperty)
                {
                    case WheelColliderProperty.BrakeTorque:
                        // Torques, mass, radius, angle, distances and damping all share the single
                        // _floatValue literal, so changing the chosen property keeps the
                        // previously entered number.
                        wheel.brakeTorque = _valueVar.GetValue(_floatValue);
                        break;
                    case WheelColliderProperty.Center:
                        wheel.center = _valueVar.GetValue(_vector3Value);
                        break;
                    case WheelColliderProperty.ContactOffset:
                        collider.contactOffset = _valueVar.GetValue(_floatValue);
                        break;
                    case WheelColliderProperty.Enabled:
                        collider.enabled = _valueVar.GetValue(_boolValue);
                        break;
                    case WheelColliderProperty.ForceAppPointDistance:
                        wheel.forceAppPointDistance = _valueVar.GetValue(_floatValue);
                        break;
                    case WheelColliderProperty.ForwardFriction:
                        // No soportado
                        break;
                    case WheelColliderProperty.IsTrigger:
                        collider.isTrigger = _valueVar.GetValue(_boolValue);
                        break;
                    case WheelColliderProperty.Mass:
                        wheel.mass = _valueVar.GetValue(_floatValue);
                        break;
                    case WheelColliderProperty.Material:
                        collider.material = _valueVar.GetValue(_materialValue) as PhysicMaterial;
                        break;
                    case WheelColliderProperty.MotorTorque:
                        wheel.motorTorque = _valueVar.GetValue(_floatValue);
                        break;
                    case WheelColliderProperty.Radius:
                        wheel.radius = _valueVar.GetValue(_floatValue);
                        break;
                    case WheelColliderProperty.SharedMaterial:
                        collider.sharedMaterial = _valueVar.GetValue(_materialValue) as PhysicMaterial;
                        break;
                    case WheelColliderProperty.SidewaysFriction:
                        // No soportado
                        break;
                    case WheelColliderProperty.SteerAngle:
                        wheel.steerAngle = _valueVar.GetValue(_floatValue);
                        break;
                    case WheelColliderProperty.SuspensionDistance:
                        wheel.suspensionDistance = _valueVar.GetValue(_floatValue);
                        break;
                    case WheelColliderProperty.SuspensionSpring:
                        // No soportado
                        break;
                    case WheelColliderProperty.WheelDampingRate:
                        wheel.wheelDampingRate = _valueVar.GetValue(_floatValue);
                        break;
                }
                return;
            }

            // Terrain is the last shape tested. A collider of any other type falls through every
            // check and the method ends without a write.
            var terrain = collider as TerrainCollider;
            if (terrain != null)
            {
                switch (_terrainProperty)
                {
                    case TerrainColliderProperty.ContactOffset:
                        collider.contactOffset = _valueVar.GetValue(_floatValue);
                        break;
                    case TerrainColliderProperty.Enabled:
                        collider.enabled = _valueVar.GetValue(_boolValue);
                        break;
                    case TerrainColliderProperty.IsTrigger:
                        collider.isTrigger = _valueVar.GetValue(_boolValue);
                        break;
                    case TerrainColliderProperty.Material:
                        collider.material = _valueVar.GetValue(_materialValue) as PhysicMaterial;
                        break;
                    case TerrainColliderProperty.SharedMaterial:
                        collider.sharedMaterial = _valueVar.GetValue(_materialValue) as PhysicMaterial;
                        break;
                    case TerrainColliderProperty.TerrainData:
                        // The as-cast means any result that is not a TerrainData is written as
                        // null.
                        terrain.terrainData = _valueVar.GetValue(_terrainDataValue) as TerrainData;
                        break;
                }
                return;
            }
        }

        /// <summary>
        /// Propiedad del Collider.
        /// </summary>
        public enum ColliderProperty
        {
            /// <summary>
            /// Unity serializes enum fields by their numeric value. Reordering or inserting members
            /// changes which setting existing serialized actions select, and the same holds for
            /// every enum below.
            /// </summary>
            Enabled,
            IsTrigger,
            Material,
            SharedMaterial,
            ContactOffset
        }

        /// <summary>
        /// Propiedad del BoxCollider.
        /// </summary>
        public enum BoxColliderProperty
        {
            /// <summary>
            /// Box settings. Size and Center are both fed by _vector3Value.
            /// </summary>
            Center,
            Enabled,
            IsTrigger,
            Material,
            SharedMaterial,
            Size,
            ContactOffset
        }

        /// <summary>
        /// Propiedad del SphereCollider.
        /// </summary>
        public enum SphereColliderProperty
        {
            /// <summary>
            /// Sphere settings. Radius and ContactOffset are both fed by _floatValue.
            /// </summary>
            Center,
            Enabled,
            IsTrigger,
            Material,
            Radius,
            SharedMaterial,
            ContactOffset
        }

        /// <summary>
        /// Propiedad del CapsuleCollider.
        /// </summary>
        public enum CapsuleColliderProperty
        {
            Center,
            /// <summary>
            /// Direction is the only capsule setting that reads _axisValue.
            /// </summary>
            Direction,
            Enabled,
            Height,
            IsTrigger,
            Material,
            Radius,
            SharedMaterial,
            ContactOffset
        }

        /// <summary>
        /// Propiedad del MeshCollider.
        /// </summary>
        public enum MeshColliderProperty
        {
            /// <summary>
            /// Convex is fed by _boolValue, like Enabled and IsTrigger.
            /// </summary>
            Convex,
            Enabled,
            IsTrigger,
            Material,
            SharedMaterial,
            SharedMesh,
            ContactOffset
        }

        /// <summary>
        /// Propiedad del WheelCollider.
        /// </summary>
        public enum WheelColliderProperty
        {
            BrakeTorque,
            Center,
            ContactOffset,
            Enabled,
            ForceAppPointDistance,
            /// <summary>
            /// ForwardFriction, SidewaysFriction and SuspensionSpring can be selected, but
            /// OnExecute makes no change for them.
            /// </summary>
            ForwardFriction,
            IsTrigger,
            Mass,
            Material,
            MotorTorque,
            Radius,
            SharedMaterial,
            SidewaysFriction,
            SteerAngle,
            SuspensionDistance,
            SuspensionSpring,
            WheelDampingRate
        }

        /// <summary>
        /// Propiedad del TerrainCollider.
        /// </summary>
        public enum TerrainColliderProperty
        {
            /// <summary>
            /// TerrainData is the only terrain setting that reads _terrainDataValue.
            /// </summary>
            ContactOffset,
            Enabled,
            IsTrigger,
            Material,
            SharedMaterial,
            TerrainData
        }
    }
}
