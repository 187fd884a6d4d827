using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Scales the specified object to match the given target scale.
	/// Escala el objeto especificado hasta que alcance la escala indicada.
	/// </summary>
	[AddComponentMenu("")]
	[Help("en", "Scales the specified object to match the given target scale.")]
	[Help("es", "Escala el objeto especificado hasta que alcance la escala indicada.")]
	public sealed class Scale : TimeAction
	{
		[SerializeField] private Transform _target;
		[SerializeField] private Variable _targetVar;

		[SerializeField] private Transform _toTarget;
		[SerializeField] private Variable _toTargetVar;

		/// <summary>
		/// Chooses whether the end scale comes from the fixed _toScale vector or from another
		/// Transform's localScale.
		/// </summary>
		public enum TargetType
		{
			Vector3,
			Transform
		}
		[SerializeField] private TargetType _scaleTargetType;

		[SerializeField] private Vector3 _toScale = new Vector3(1, 1, 1);
		[SerializeField] private Variable _toScaleVar;

		/// <summary>
		/// Only applied in Vector3 mode; a Transform target's scale is always used as an absolute
		/// end scale.
		/// </summary>
		[SerializeField] private bool _relative;

		[SerializeField] private EasingType _easingType;
		[SerializeField] private AnimationCurve _easingCurve;
		[SerializeField] private Variable _easingCurveVar;

		/// <summary>
		/// Gets the Transform that will be scaled.
		/// </summary>
		public Transform target
		{
			get
			{
				return _targetVar.GetComponent(_target);
			}
		}

		/// <summary>
		/// Gets the Target Transform.
		/// </summary>
		public Transform toTarget
		{
			get
			{
				return _toTargetVar.GetComponent(_toTarget);
			}
		}

		/// <summary>
		/// Gets a value indicating if the scaling must be relative to the current state of the object.
		/// </summary>
		public bool relative
		{
			get
			{
				return _relative;
			}
		}

		/// <summary>
		/// Gets the type of interpolation between start and end scales: Linear, sinusoidal, exponential or custom curve.
		/// </summary>
		public EasingType easingType
		{
			get
			{
				return _easingType;
			}
		}

		/// <summary>
		/// Gets the AnimationCurve that describes the interpolation between start and end scales (only used when easingType==Curve).
		/// </summary>
		public AnimationCurve easingCurve
		{
			get
			{
				return _easingCurveVar.GetValue(_easingCurve);
			}
		}

		//********************************************************************************
		// @cond PRIVATE
		//********************************************************************************

		Transform _t1;
		/// <summary>
		/// Only the reference is captured at setup, so its localScale is read again on every step.
		/// </summary>
		Transform _t2;
		Vector3 _startScale;
		Vector3 _endScale;

		protected override void OnReset()
		{
			_target = gameObject.GetComponent<Transform>();
			_easingCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		}

		/// <summary>
		/// The target and start scale are captured once here, so reassigning the variable mid-tween
		/// has no effect.
		/// </summary>
		protected override void OnSetup()
		{
			// Save target reference (avoid possible changes in variable)
			_t1 = target;

			// Check null references
			if (_t1 == null)
			{
				// With nothing to scale, the action is finished here and OnExecute returns at
				// once.
				Finish();
				return;
			}

			// Initial scale
			_startScale = _t1.localScale;

			// Get final scale
			switch (_scaleTargetType)
			{
				case TargetType.Vector3:
					_endScale = _toScaleVar.GetValue(_toScale);
					if (relative)
					{
						// The offset is added to the starting scale; e.g. start (1,1,1) with
						// _toScale (0.5,0,0) ends at (1.5,1,1).
						_endScale = _endScale + _t1.localScale;
					}
					break;

				case TargetType.Transform:
					// Its scale is sampled each step, so a target that is itself changing is
					// followed during the tween.
					_t2 = toTarget;
					break;
			}
		}

		protected override void OnExecute()
		{
			// Check null references
			if (_t1 == null) return; // Target destroyed

			// Each step interpolates from the captured start, not from the current scale, so the
			// result depends only on elapsedUnit.
			switch (_scaleTargetType)
			{
				case TargetType.Vector3:
					_t1.localScale = MathUtils.Ease(_startScale, _endScale, elapsedUnit, easingType, easingCurve);
					break;

				case TargetType.Transform:
					// If the Transform target is missing or destroyed, the scale is left as it is
					// for that step.
					if (_t2 != null)
					{
						_t1.localScale = MathUtils.Ease(_startScale, _t2.localScale, elapsedUnit, easingType, easingCurve);
					}
					break;
			}
		}

		protected override void OnDelegate()
		{
			Skip();
		}

		//********************************************************************************
		// @endcond
		//********************************************************************************
	}
}
