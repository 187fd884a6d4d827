/*
 * Sets one of three global Physics settings: bounce threshold, gravity, or the default solver
 * iteration count. The settings are static, so the change applies to the whole physics scene
 * rather than to one object.
 */
namespace PelreLia
{
    using UnityEngine;

    [AddComponentMenu("")]
    [Help("es", "Modifica una propiedad de los ajustes globales de Física.")]
    [Help("en", "Sets a property of the global Physics Settings.")]
    public sealed class SetPhysicsProperty : Action
    {
        public enum Property
        {
            BounceThreshold,
            Gravity,
            DefaultSolverIterations,
        }

        /// <summary>
        /// Gravity is the default choice. _vector3Value starts at (0, -9.81, 0), so a freshly added
        /// action sets standard downward gravity.
        /// </summary>
        [SerializeField] private Property _property = Property.Gravity;

        [SerializeField] private float _floatValue;
        [SerializeField] private int _intValue;
        [SerializeField] private Variable _valueVar;

        [SerializeField] private Vector3 _vector3Value = new Vector3(0, -9.81f, 0);

        protected override void OnExecute()
        {
            switch (_property)
            {
                case Property.BounceThreshold:
                    // Each case reads _valueVar with the field of the matching type. The float
                    // field serves the threshold and the int field serves the iteration count.
                    Physics.bounceThreshold = _valueVar.GetValue(_floatValue);
                    break;
                case Property.Gravity:
                    Physics.gravity = _valueVar.GetValue(_vector3Value);
                    break;
                case Property.DefaultSolverIterations:
                    Physics.defaultSolverIterations = _valueVar.GetValue(_intValue);
                    break;
            }
        }
    }
}
