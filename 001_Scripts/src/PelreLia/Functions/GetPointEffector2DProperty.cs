/*
 * Reads one chosen property of a PointEffector2D and writes it to the function's output Variable.
 * OnExecute resolves the effector through _sourceVar, with the serialized _source as the fallback
 * argument, then switches on _property to copy a single value. OnReset presets _source to the
 * effector on the same GameObject. If no effector resolves, the output is left untouched.
 */
namespace PelreLia
{
    using System;
    using UnityEngine;

    [AddComponentMenu("")]
    [Help("es", "Lee una propiedad del componente PointEffector2D especificado.")]
    [Help("en", "Gets a property of the specified PointEffector2D component.")]
    public sealed class GetPointEffector2DProperty : Function
    {
        /// <summary>
        /// Unity serializes the selection as the enum's integer value, so reordering or inserting
        /// Property members changes which property existing saved functions read.
        /// </summary>
        [SerializeField]
        private GetPointEffector2DProperty.Property _property;
        [SerializeField]
        private PointEffector2D _source;
        [SerializeField]
        private Variable _sourceVar;

        protected override void OnExecute()
        {
            PointEffector2D component = VariableExt.GetComponent<PointEffector2D>(this._sourceVar, (UnityEngine.Object) this._source);
            // A null component ends execution without writing, so the output keeps whatever value
            // it held before.
            if (!((UnityEngine.Object) component == (UnityEngine.Object) null))
            {
                switch (this._property)
                {
                    case GetPointEffector2DProperty.Property.AngularDrag:
                        VariableExt.SetValue(this._output, component.angularDrag);
                        break;
                    case GetPointEffector2DProperty.Property.ColliderMask:
                        // colliderMask and useColliderMask are declared on the Effector2D base
                        // class, which is why these two cases cast before reading.
                        VariableExt.SetValue(this._output, ((Effector2D) component).colliderMask);
                        break;
                    case GetPointEffector2DProperty.Property.DistanceScale:
                        VariableExt.SetValue(this._output, component.distanceScale);
                        break;
                    case GetPointEffector2DProperty.Property.Drag:
                        VariableExt.SetValue(this._output, component.drag);
                        break;
                    case GetPointEffector2DProperty.Property.ForceMagnitude:
                        VariableExt.SetValue(this._output, component.forceMagnitude);
                        break;
                    case GetPointEffector2DProperty.Property.ForceMode:
                        // Enum-typed properties are boxed as System.Enum so they go to the Enum
                        // overload of SetValue instead of a numeric one.
                        VariableExt.SetValue(this._output, (Enum) component.forceMode);
                        break;
                    case GetPointEffector2DProperty.Property.ForceSource:
                        VariableExt.SetValue(this._output, (Enum) component.forceSource);
                        break;
                    case GetPointEffector2DProperty.Property.ForceTarget:
                        VariableExt.SetValue(this._output, (Enum) component.forceTarget);
                        break;
                    case GetPointEffector2DProperty.Property.ForceVariation:
                        VariableExt.SetValue(this._output, component.forceVariation);
                        break;
                    case GetPointEffector2DProperty.Property.UseColliderMask:
                        VariableExt.SetValue(this._output, ((Effector2D) component).useColliderMask);
                        break;
                }
            }
        }

        protected override void OnReset()
        {
            // Reset picks up a PointEffector2D on this GameObject if there is one; otherwise
            // _source becomes null and only _sourceVar can supply the effector.
            this._source = base.gameObject.GetComponent<PointEffector2D>();
        }

        public enum Property
        {
            AngularDrag,
            ColliderMask,
            DistanceScale,
            Drag,
            ForceMagnitude,
            ForceMode,
            ForceSource,
            ForceTarget,
            ForceVariation,
            UseColliderMask
        }
    }
}
