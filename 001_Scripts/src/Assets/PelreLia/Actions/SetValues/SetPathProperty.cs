/*
 * Writes one chosen property of a Path component: path type, subdivision count, closed flag or
 * color. _property picks which one is written. The value comes from _valueVar, read with the
 * matching serialized field as its argument.
 */
namespace PelreLia
{
    using UnityEngine;

    [AddComponentMenu("")]
    [Help("es", "Modifica una propiedad del componente Path especificado.")]
    [Help("en", "Sets a property of the specified Path component.")]
    public sealed class SetPathProperty : Action
    {
        public enum Property
        {
            PathType,
            Subdivisions,
            Closed,
            Color,
        }

        [SerializeField] private Path _target;
        [SerializeField] private Variable _targetVar;

        [SerializeField] private Property _property;

        [SerializeField] private PathType _pathTypeValue;
        [SerializeField] private int _intValue;
        [SerializeField] private bool _boolValue;
        [SerializeField] private Color _colorValue;
        [SerializeField] private Variable _valueVar;

        protected override void OnReset()
        {
        }

        protected override void OnExecute()
        {
            // A serialized _target is used directly and _targetVar is not consulted. Only when
            // _target is null is the component resolved through _targetVar. The call still passes
            // the null _target as its argument.
            var target = _target;
            if (target == null)
            {
                target = _targetVar.GetComponent<Path>(_target);
            }
            // If neither source yields a Path, execution ends with no change.
            if (target == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.PathType:
                    // The cast maps the value read for the PathType field back to PathType.
                    target.pathType = (PathType)_valueVar.GetValue(_pathTypeValue);
                    break;
                case Property.Subdivisions:
                    // Subdivisions and Closed share the generic _intValue and _boolValue fields
                    // rather than having fields named after the property.
                    target.subdivisions = _valueVar.GetValue(_intValue);
                    break;
                case Property.Closed:
                    target.closed = _valueVar.GetValue(_boolValue);
                    break;
                case Property.Color:
                    target.color = _valueVar.GetValue(_colorValue);
                    break;
            }
        }
    }
}
