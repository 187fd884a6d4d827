/*
 * Places an object in the world at a given screen position, using the main camera. The object's
 * current screen depth is kept, so it stays at the same distance from the camera. The screen
 * position is either absolute, or an offset added to where the object now appears on screen.
 * OnExecute gathers the inputs, and the static Execute projects them.
 */
namespace PelreLia
{
    using UnityEngine;

    [AddComponentMenu("")]
    [Help("es", "Ajusta la posición 3D de un objeto a partir de su posición 2D de pantalla.")]
    [Help("en", "Sets the 3D world position of the specified object given its 2D screen position.")]
    public sealed class SetPositionFromScreenPoint : Action
    {
        [SerializeField] private Transform _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Vector2 _screenPosition;
        [SerializeField] private Variable _screenPositionVar;
        [SerializeField] private bool _relative;
        /// <summary>
        /// The multiplier defaults to 1. It only scales the screen offset in relative mode.
        /// </summary>
        [SerializeField] private float _multiplier = 1f;
        [SerializeField] private Variable _multiplierVar;

        public Transform target
        {
            get
            {
                return _targetVar.GetComponent<Transform>(_target);
            }
        }

        public Vector2 screenPosition
        {
            get
            {
                return _screenPositionVar.GetValue(_screenPosition);
            }
        }

        public bool relative
        {
            // relative is read straight from the field, without a Variable.
            get
            {
                return _relative;
            }
        }

        public float multiplier
        {
            get
            {
                return _multiplierVar.GetValue(_multiplier);
            }
        }

        protected override void OnReset()
        {
            // On reset, the target defaults to this GameObject's own Transform.
            _target = gameObject.GetComponent<Transform>();
        }

        protected override void OnExecute()
        {
            Execute(target, screenPosition, relative, multiplier);
        }

        public static void Execute(Transform t, Vector2 screenPosition, bool relative, float multiplier)
        {
            if (t == null)
            {
                return;
            }
            // Use the main camera since we don't have a context.
            var cameraObject = Camera.main;

            // Camera.main can be null when no enabled camera is tagged MainCamera. In that case
            // nothing moves.
            if (cameraObject == null)
            {
                return;
            }

            // The z of this result is the object's depth from the camera. Reusing it below keeps
            // that depth unchanged.
            var worldToScreenPoint = cameraObject.WorldToScreenPoint(t.position);

            Vector3 screenPoint;

            if (relative)
            {
                // Relative mode offsets the current screen point. For example, a current point of
                // (100,200,10), an offset of (5,-5) and a multiplier of 2 give (110,190,10).
                screenPoint = new Vector3(worldToScreenPoint.x + (screenPosition.x * multiplier),
                                            worldToScreenPoint.y + (screenPosition.y * multiplier),
                                            worldToScreenPoint.z);
            }
            else
            {
                // Absolute mode ignores the multiplier and uses the screen coordinates as given.
                screenPoint = new Vector3(screenPosition.x, screenPosition.y, worldToScreenPoint.z);
            }

            // ScreenToWorldPoint treats z as the distance from the camera, which converts the
            // pixel point back to a world position.
            t.position = cameraObject.ScreenToWorldPoint(screenPoint);
        }
    }
}
