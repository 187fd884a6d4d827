/*
 * Turns a transform over time to face a position, a transform or a direction offset, as a
 * TimeAction. OnSetup resolves the turned transform and the look point, records the starting
 * rotation and, in Velocity mode, derives the duration from the angle to cover. OnExecute then
 * re-reads the look point on each step and blends from the saved start rotation by an eased
 * fraction of elapsed time. The static Execute overloads turn a transform at once, without any of
 * this state.
 */
namespace PelreLia {
    using UnityEngine;

	[AddComponentMenu("")]
	[Help("es", "Ajusta la rotacion del objeto especificado para que mire hacia un objetivo dado.")]
	[Help("en", "Sets the rotation of the specified object so it looks at the given target.")]
	public sealed class LookAt : TimeAction {

		public enum Mode {
			Instant,
			Duration,
			Velocity
		}
		public enum TargetType {
			[DisplayAs("Look Position")]
			Position,
			[DisplayAs("Look Target")]
			Transform,
			[DisplayAs("Look Direction")]
			Direction
		}

		[SerializeField] private Transform _target;
		[SerializeField] private Variable _targetVar;
		[SerializeField] private Transform _lookTarget;
		[SerializeField] private TargetType _lookTargetType = TargetType.Transform;
		[SerializeField] private Vector3 _lookTargetPosition;
		[SerializeField] private Vector3 _lookTargetDirection;
		[SerializeField] private Variable _lookTargetVar;
		[SerializeField] private EasingType _easingType;
		[SerializeField] private AnimationCurve _easingCurve;
		[SerializeField] private Variable _easingCurveVar;
		[SerializeField] private Mode _mode = Mode.Duration;
		[SerializeField] private float _speed = 90f;
		[SerializeField] private Variable _speedVar;
		private Transform _transform;
		private Quaternion _startRotation;
		private Transform _lookTransform;
		private Vector3 _lookPosition;

		public Transform target {
			get {
				return _targetVar.GetComponent<Transform>(_target);
			}
		}
		public EasingType easingType {
			get {
				return _easingType;
			}
			set {
				_easingType = value;
			}
		}
		public AnimationCurve easingCurve {
			get {
				return _easingCurveVar.GetValue(_easingCurve);
			}
		}

		protected override void OnReset() {
			_target = gameObject.GetComponent<Transform>();
			_easingCurve = new AnimationCurve(new Keyframe[]
			{
				new Keyframe(0f, 0f),
				new Keyframe(1f, 1f)
			});
		}

		/// <summary>
		/// A missing transform or look target ends the action before any rotation is stored.
		/// </summary>
		protected override void OnSetup() {
			_transform = _targetVar.GetComponent<Transform>(_target);
			if (_transform == null) {
				Finish();
				return;
			}
			switch (_lookTargetType) {
			case TargetType.Position:
				_lookPosition = _lookTargetVar.GetValue(_lookTargetPosition);
				break;
			case TargetType.Transform:
				_lookTransform = _lookTargetVar.GetComponent<Transform>(_lookTarget);
				if (_lookTransform == null) {
					Finish();
					return;
				}
				_lookPosition = _lookTransform.position;
				break;
			case TargetType.Direction:
				_lookPosition = _transform.position + _lookTargetVar.GetValue(_lookTargetDirection);
				break;
			}
			_startRotation = _transform.rotation;
			// Speed is in degrees per unit of duration: a 90-degree turn at the default speed of
			// 90 gives a duration of 1.
			if (_mode == Mode.Velocity) {
				Quaternion to = Quaternion.LookRotation(_lookPosition - _transform.position);
				float angle = Quaternion.Angle(_startRotation, to);
				duration = angle / _speedVar.GetValue(_speed);
			}
		}

		protected override void OnExecute() {
			if (_transform == null) {
				Finish();
				return;
			}
			AnimationCurve easingCurve = this.easingCurve;
            Vector3 position = _transform.position;
			// The look point is read again on every step, so a moving target, or a Direction
			// relative to the current position, is followed while the turn runs.
			switch (_lookTargetType) {
			case TargetType.Position:
				_lookPosition = _lookTargetVar.GetValue(_lookTargetPosition);
				break;
			case TargetType.Transform:
				_lookTransform = _lookTargetVar.GetComponent<Transform>(_lookTarget);
				if (_lookTransform == null) {
					Finish();
					return;
				}
				_lookPosition = _lookTransform.position;
				break;
			case TargetType.Direction:
				_lookPosition = position + _lookTargetVar.GetValue(_lookTargetDirection);
				break;
			}
            // When the object sits on the look point there is no direction to face, so the
            // rotation is left as it is.
            if (position != _lookPosition) {
                Quaternion to = Quaternion.LookRotation(_lookPosition - position, World.up);
                float t = MathUtils.EaseDelta(elapsedUnit, easingType, easingCurve);
				// Blending always starts from the rotation saved in OnSetup, so a t of 0 gives the
				// start rotation and a t of 1 faces the target fully.
				_transform.rotation = Quaternion.Slerp(_startRotation, to, t);
			}
		}

		public static void Execute(Transform transform, Vector3 position, Vector3 up) {
			// Skipping a zero offset keeps Transform.LookAt from being given no direction.
			if (transform != null && transform.position != position) {
				transform.LookAt(position, up);
			}
		}

		public static void Execute(Transform transform, Transform lookTarget, Vector3 up) {
			// A null transform is handled by the other overload.
			if(lookTarget == null) {
				return;
			}
			Execute(transform, lookTarget.position, up);
		}
	}
}
