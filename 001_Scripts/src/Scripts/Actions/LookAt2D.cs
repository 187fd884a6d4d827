/*
 * Rotates a 2D object around the z axis so that a chosen side of it points at a position, a
 * transform or a direction offset, as a TimeAction. OnSetup resolves the object and the look
 * point, records the start position and z angle, and sets the duration in Velocity mode. OnExecute
 * re-reads the look point on each step and turns from the start angle toward the target angle by
 * an eased fraction of elapsed time. GetAngle converts the look vector into a z angle, adjusted
 * for the side that counts as forward. The static Execute overloads point the object at once by
 * setting its up or right axis.
 */
namespace PelreLia {

	using System;
    using UnityEngine;

	[AddComponentMenu("")]
	[Help("en", "Sets the rotation of the specified object so it looks at the given target.")]
	[Help("es", "Ajusta la rotacion del objeto especificado para que mire hacia un objetivo dado.")]
	public sealed class LookAt2D : TimeAction {

		public enum Mode {
            Instant,
			Duration,
            Velocity
		}
		public enum ForwardDirection {
			Up,
			Left,
			Right,
			Down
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
		[SerializeField] private Transform _lookTarget;
		[SerializeField] private Variable _targetVar;
		[SerializeField] private TargetType _lookTargetType = TargetType.Transform;
		[SerializeField] private Vector2 _lookTargetPosition;
		[SerializeField] private Vector2 _lookTargetDirection;
		[SerializeField] private Variable _lookTargetVar;
		[SerializeField] private EasingType _easingType;
		[SerializeField] private AnimationCurve _easingCurve;
		[SerializeField] private Variable _easingCurveVar;
		[SerializeField] private ForwardDirection _forwardDirection;
		[SerializeField] private Variable _forwardDirectionVar;
        [SerializeField] private Mode _mode = Mode.Duration;
        [SerializeField] private float _speed = 90f;
        [SerializeField] private Variable _speedVar;
		/// <summary>
		/// These offsets are indexed by ForwardDirection, so their order must stay Up, Left, Right,
		/// Down. The array is static and shared by every instance.
		/// </summary>
		private static float[] _angleOffsets = new float[] {
			270f,
			180f,
			0f,
			90f
		};
		private Transform _targetTransform;
		private Vector2 _startPosition;
		private Transform _lookTransform;
		private Vector2 _lookPosition;
		private float _startAngle;
        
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
		public ForwardDirection forwardDirection {
			get {
				return (ForwardDirection) _forwardDirectionVar.GetValue((Enum) _forwardDirection);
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

		protected override void OnSetup() {
			_targetTransform = _targetVar.GetComponent<Transform>(_target);
			if (_targetTransform == null) {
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
                    Vector2 lookDirection = _lookTargetVar.GetValue(_lookTargetDirection);
					// Only x and y of the transform are used; the Vector2 cast drops z.
					_lookPosition = ((Vector2)_targetTransform.position) + lookDirection;
				break;
			}
			_startPosition = _targetTransform.position;
			_startAngle = _targetTransform.eulerAngles.z;
			if (_mode == Mode.Velocity) {
				float angle = GetAngle(_startPosition, _lookPosition);
				// DeltaAngle wraps to the shortest turn: from 350 to 10 degrees is 20 degrees, so
				// at a speed of 90 the duration is about 0.22.
				duration = Mathf.Abs(Mathf.DeltaAngle(_startAngle, angle)) / _speedVar.GetValue(_speed);
			}
		}

		private float GetAngle(Vector2 startPosition, Vector2 lookPosition) {
			Vector2 vector = lookPosition - startPosition;
			// Atan2 gives 0 degrees along +x, and the offset makes the chosen side point there.
			// Example: with Up as forward and the target straight above, 90 + 270 = 360, the same
			// as 0, so an object already facing up is not turned.
			return Mathf.Atan2(vector.y, vector.x) * Mathf.Rad2Deg + _angleOffsets[(int)forwardDirection];
		}

		protected override void OnExecute() {
			if (_targetTransform == null) {
				Finish();
				return;
			}
			AnimationCurve easingCurve = this.easingCurve;
			Vector2 position = _targetTransform.position;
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
                    Vector2 lookDirection = _lookTargetVar.GetValue(_lookTargetDirection);
					_lookPosition = position + lookDirection;
				break;
			}
			// Equal positions give no direction, so the rotation is kept. The target angle is
			// measured from the position saved in OnSetup, not from the current one.
			if (position != _lookPosition) {
				float angle = GetAngle(_startPosition, _lookPosition);
				float t = MathUtils.EaseDelta(elapsedUnit, easingType, easingCurve);
				// The result is a pure z rotation that replaces any x or y tilt. LerpAngle takes
				// the shorter way round, which matches the turn measured in OnSetup.
				_targetTransform.rotation = Quaternion.AngleAxis(Mathf.LerpAngle(_startAngle, angle, t), Vector3.forward);
			}
		}

		public static void Execute(Transform target, Vector2 lookPosition, ForwardDirection forwardDirection) {
			if (target == null || (Vector2)target.position == lookPosition) {
				return;
			}
			// Down and Left flip the vector, so the opposite axis ends up pointing at the target.
			switch (forwardDirection) {
			case ForwardDirection.Up:
				target.up = lookPosition - (Vector2)target.position;
				break;
			case ForwardDirection.Down:
				target.up = (Vector2)target.position - lookPosition;
				break;
			case ForwardDirection.Left:
				target.right = (Vector2)target.position - lookPosition;
				break;
			case ForwardDirection.Right:
				target.right = lookPosition - (Vector2)target.position;
				break;
			}
		}

		public static void Execute(Transform target, Transform lookTarget, ForwardDirection forwardDirection) {
			// Positions are compared in x and y only, and a target at the same point is ignored.
			if (target == null || lookTarget == null || (Vector2)target.position == (Vector2)lookTarget.position) {
				return;
			}
			Execute(target, (Vector2)lookTarget.position, forwardDirection);
		}
	}
}
