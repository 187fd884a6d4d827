/*
 * Sets one axis of a Transform's position. The axis comes from _componentVar and the number from
 * _valueVar, while space, relative and multiplier come from TransformAction. The static Execute
 * copies the position, changes the chosen axis, and assigns the whole vector back.
 */
namespace PelreLia
{
    using UnityEngine;

    [Help("en", "Sets the value of a component of the position of the specified Transform.")]
    [Help("es", "Modifica el valor de una componente de la posición del Transform especificado.")]
    [AddComponentMenu("")]
    public sealed class SetPositionComponent : TransformAction
    {
        [SerializeField] private Vector3Component _component;
        [SerializeField] private Variable _componentVar;
        /// <summary>
        /// The default value is 1 when no Variable supplies one.
        /// </summary>
        [SerializeField] private float _value = 1f;
        [SerializeField] private Variable _valueVar;

        public Vector3Component component
        {
            get
            {
                return (Vector3Component)_componentVar.GetValue(_component);
            }
        }

        public float value
        {
            get
            {
                return _valueVar.GetValue(_value);
            }
        }

        protected override void OnExecute()
        {
            Execute(target, space, component, value, relative, multiplier);
        }

        public static void Execute(Transform t, Space space, Vector3Component component, float value, bool relative, float multiplier)
        {
            if (t == null)
            {
                return;
            }

            // Transform.position returns a copy, so the vector is edited in a local and assigned
            // back as a whole. Setting only one field of t.position would not compile.
            Vector3 _;
            switch (space)
            {
                case Space.World:
                    _ = t.position;
                    switch (component)
                    {
                        // Absolute mode replaces the axis outright. Relative mode adds value times
                        // multiplier. For example, x = 1, value = 3 and multiplier = 2 give 7,
                        // while absolute mode gives 3.
                        case Vector3Component.X: _.x = !relative ? value : _.x + (value * multiplier); break;
                        case Vector3Component.Y: _.y = !relative ? value : _.y + (value * multiplier); break;
                        case Vector3Component.Z: _.z = !relative ? value : _.z + (value * multiplier); break;
                    }
                    t.position = _;
                    break;
                case Space.Self:
                    _ = t.position;
                    switch (component)
                    {
                        // In Self space, the result is the local point with only the chosen axis
                        // set to value times multiplier, converted to world space. For example, Y
                        // with 2 and a multiplier of 1 is the point two local units along the
                        // object's up axis.
                        case Vector3Component.X: _ = t.TransformPoint(value * multiplier, 0, 0); break;
                        case Vector3Component.Y: _ = t.TransformPoint(0, value * multiplier, 0); break;
                        case Vector3Component.Z: _ = t.TransformPoint(0, 0, value * multiplier); break;
                    }
                    t.position = _;
                    break;
            }
        }
    }
}
