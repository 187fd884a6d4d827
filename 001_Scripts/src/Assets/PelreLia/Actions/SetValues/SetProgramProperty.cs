/*
 * Sets a property of a Program component. At present the only property is IgnorePause. The target
 * is resolved through _targetVar, and the new value comes from _valueVar read with
 * _ignorePauseValue as its argument. On delegation, OnDelegate calls Skip instead of running.
 */
namespace PelreLia
{
    using UnityEngine;

    [Help("en", "Sets a property of the specified Program.")]
    [Help("es", "Modifica una propiedad del programa (Program) especificado.")]
    [AddComponentMenu("")]
    public sealed class SetProgramProperty : Action
    {
        public enum Property
        {
            IgnorePause,
        }

        [SerializeField] private Program _target;
        [SerializeField] private Variable _targetVar;

        [SerializeField] private Property _property = Property.IgnorePause;

        [SerializeField] private bool _ignorePauseValue;
        [SerializeField] private Variable _valueVar;

        protected override void OnReset()
        {
            // On reset, the target defaults to a Program on this same GameObject, if there is one.
            _target = gameObject.GetComponent<Program>();
        }

        protected override void OnExecute()
        {
            var target = _targetVar.GetComponent<Program>(_target);

            // With no Program found, execution returns without any change.
            if (target == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.IgnorePause:
                    // The flag is only written while the application is playing. In edit mode,
                    // this case changes nothing.
                    if (Application.isPlaying)
                    {
                        target.ignorePause = _valueVar.GetValue(_ignorePauseValue);
                    }
                    break;
            }
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
