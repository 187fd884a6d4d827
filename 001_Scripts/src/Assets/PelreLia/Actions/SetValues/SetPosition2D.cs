/*
 * Moves a Transform in 2D. It works like the 3D position action, but with a Vector2 position and a
 * Vector2 mask taken from TransformAction2D. The static Execute holds all the logic, and OnExecute
 * only collects the inputs.
 */
namespace PelreLia
{
    using UnityEngine;

    [Help("en", "Sets the 2D world position of the specified object.")]
    [Help("es", "Modifica la posición 2D del objeto especificado.")]
    [AddComponentMenu("")]
    public sealed class SetPosition2D : TransformAction2D
    {
        [SerializeField] private Vector2 _position2d;
        [SerializeField] private Variable _position2dVar;

        public Vector2 position2d
        {
            get
            {
                return _position2dVar.GetValue(_position2d);
            }
        }

        protected override void OnExecute()
        {
            Execute(target, space, position2d, relative, multiplier, mask2d);
        }

        /// <summary>
        /// A null transform does nothing. The result passes through Masked with the 2D mask before
        /// it is assigned to t.position.
        /// </summary>
        public static void Execute(
            Transform t, Space space, Vector2 position2d, bool relative, float multiplier, Vector2 mask2d)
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
                        t.position = t.position.Masked(position2d, mask2d);
                    }
                    else
                    {
                        // The cast to Vector2 drops z so that the offset adds only to x and y. For
                        // example, a current (1,2,3) plus (4,0) with a multiplier of 1 gives (5,2)
                        // before masking.
                        t.position = t.position.Masked((Vector2)t.position + (position2d * multiplier), mask2d);
                    }
                    break;
                case Space.Self:
                    t.position = t.position.Masked(
                        (Vector2)t.TransformPoint(position2d * multiplier), mask2d);
                    break;
            }
        }
    }
}
