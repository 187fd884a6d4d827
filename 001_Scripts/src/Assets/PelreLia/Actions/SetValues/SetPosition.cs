/*
 * Moves a Transform in world or local space. The position comes from _positionVar, and the target,
 * space, relative flag, multiplier and mask come from TransformAction. The static Execute does the
 * work, so other code can call it directly.
 */
namespace PelreLia
{
    using UnityEngine;

    [Help("en", "Sets the 3D world position of the specified object.")]
    [Help("es", "Modifica la posición 3D del objeto especificado.")]
    [AddComponentMenu("")]
    public sealed class SetPosition : TransformAction
    {
        [SerializeField] private Vector3 _position;
        [SerializeField] private Variable _positionVar;

        public Vector3 position
        {
            get
            {
                return _positionVar.GetValue(_position);
            }
        }

        protected override void OnExecute()
        {
            Execute(target, space, position, relative, multiplier, mask);
        }

        /// <summary>
        /// A null transform does nothing. Every new position passes through Masked with mask before
        /// it is assigned.
        /// </summary>
        public static void Execute(Transform t, Space space, Vector3 position, bool relative, float multiplier, Vector3 mask)
        {
            if (t == null)
            {
                return;
            }
            switch (space)
            {
                case Space.World:
                    if (relative == false)
                    {
                        t.position = t.position.Masked(position, mask);
                    }
                    else
                    {
                        // In relative world mode, the offset is scaled and added. For example, a
                        // current position of (5,5,5), a position of (1,0,0) and a multiplier of 2
                        // give (7,5,5) before masking.
                        t.position = t.position.Masked(t.position + (position * multiplier), mask);
                    }
                    break;
                case Space.Self:
                    // In Self space, the scaled position is taken as a point in the transform's
                    // local space and converted to world space with TransformPoint.
                    t.position = t.position.Masked(
                        t.TransformPoint(position * multiplier), mask);
                    break;
            }
        }
    }
}
