/*
 * Pins a Transform to the world position, world rotation and local scale it had at setup, for as
 * long as the timed action runs. OnSetup captures the three values once. Every OnExecute writes
 * back whichever of them the freeze flags select, so any movement made between executes is undone.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("es", "Congela el componente Transform especificado durante el tiempo especificado.")]
    [Help("en", "Freezes the specified Transform component during the specified time.")]
    public sealed class Freeze : TimeAction
    {
        [SerializeField] private Transform _target;
        [SerializeField] private Variable _targetVar;

        [SerializeField] private Variable _freezePositionVar;
        [SerializeField] private Variable _freezeRotationVar;
        [SerializeField] private Variable _freezeScaleVar;

        [SerializeField] private bool _freezePosition = true;
        [SerializeField] private bool _freezeRotation = true;
        [SerializeField] private bool _freezeScale = true;

        private Transform _transform;

        private Vector3 startPosition;
        private Quaternion startRotation;
        private Vector3 startScale;

        public Transform target { get { return _targetVar.GetComponent(_target); } }

        /// <summary>
        /// Each flag is read from its Variable on every call, so changing one mid-run changes what
        /// the next execute restores.
        /// </summary>
        public bool freezePosition { get { return _freezePositionVar.GetValue(_freezePosition); } }
        public bool freezeRotation { get { return _freezeRotationVar.GetValue(_freezeRotation); } }
        public bool freezeScale { get { return _freezeScaleVar.GetValue(_freezeScale); } }

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Transform>();
        }

        protected override void OnSetup()
        {
            _transform = target;

            if (_transform == null)
            {
                // With no target the action ends immediately, and the null check in OnExecute
                // keeps it from touching anything.
                Finish();
                return;
            }

            // Position and rotation are world-space, so a moving parent cannot drag the object
            // along. Scale is local, so a scaling parent still changes its apparent size.
            startPosition = _transform.position;
            startRotation = _transform.rotation;
            startScale = _transform.localScale;
        }

        protected override void OnExecute()
        {
            if (_transform == null) return;
            if (freezePosition) _transform.position = startPosition;
            if (freezeRotation) _transform.rotation = startRotation;
            if (freezeScale) _transform.localScale = startScale;
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
