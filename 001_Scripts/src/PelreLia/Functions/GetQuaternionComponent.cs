/*
 * Extracts one raw component (x, y, z or w) of a quaternion and writes it to the output as a
 * float. The quaternion comes from _quaternionVar, with _quaternion as the fallback argument.
 */
using UnityEngine;

namespace PelreLia
{
    [Help("en", "Gets a component of the specified quaternion.")]
    [Help("es", "Lee una componente del quaternion especificado.")]
    [AddComponentMenu("")]
    public sealed class GetQuaternionComponent : Function
    {
        [SerializeField]
        private Quaternion _quaternion;
        [SerializeField]
        private Variable _quaternionVar;
        [SerializeField]
        private QuaternionComponent _quaternionComponent;

        protected override void OnExecute()
        {
            Quaternion quaternion = this._quaternionVar.GetValue(this._quaternion);
            // These are the quaternion's internal components, not Euler angles. The identity
            // rotation gives x = y = z = 0 and w = 1, and a 90-degree turn about Y gives y and w
            // both about 0.707.
            switch (this._quaternionComponent)
            {
                case QuaternionComponent.X:
                    this._output.SetValue(quaternion.x);
                    break;
                case QuaternionComponent.Y:
                    this._output.SetValue(quaternion.y);
                    break;
                case QuaternionComponent.Z:
                    this._output.SetValue(quaternion.z);
                    break;
                case QuaternionComponent.W:
                    this._output.SetValue(quaternion.w);
                    break;
            }
        }
    }
}
