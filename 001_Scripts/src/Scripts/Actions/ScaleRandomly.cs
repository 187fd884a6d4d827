using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Scales the specified object to a random scale.
	/// </summary>
	[AddComponentMenu("")]
	[Help("es", "Escala el objeto especificado hasta un tamaño aleatorio.")]
	[Help("en", "Scales the specified object to a random scale.")]
	public sealed class ScaleRandomly : TimeAction
	{
		[SerializeField] private Transform _target;
		[SerializeField] private Variable _targetVar;

		/// <summary>
		/// Minimum components above zero keep the default random scale away from zero or negative
		/// values.
		/// </summary>
		[SerializeField] private Vector3 _min = new Vector3(0.01f, 0.01f, 0.01f);
		[SerializeField] private Vector3 _max = new Vector3(5, 5, 5);

		/// <summary>
		/// Min and max are read once per setup, when the random end scale is picked.
		/// </summary>
		[SerializeField] private Variable _minVar;
		[SerializeField] private Variable _maxVar;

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
		/// Gets the minimum possible random scale.
		/// </summary>
		public Vector3 min
		{
			get
			{
				return _minVar.GetValue(_min);
			}
		}

		/// <summary>
		/// Gets the maximum possible random scale.
		/// </summary>
		public Vector3 max
		{
			get
			{
				return _maxVar.GetValue(_max);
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
		Vector3 _startScale;
		Vector3 _endScale;

		protected override void OnReset()
		{
			_target = gameObject.GetComponent<Transform>();
			// The default curve maps 0 to 0 and 1 to 1, the same shape as a linear blend.
			_easingCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		}

		/// <summary>
		/// The random end scale is picked once here, so it stays fixed for the whole tween instead
		/// of changing every step.
		/// </summary>
		protected override void OnSetup()
		{
			// Save target reference (avoid possible changes in variable)
			_t1 = target;

			// Check null references
			if (_t1 == null)
			{
				// Without a target the action finishes immediately and no random value is drawn.
				Finish();
				return;
			}

			// Initial state
			_startScale = _t1.localScale;

			// Get final state
			Vector3 v = RandomUtils.GetRandomVector3(min, max);
			// Relative mode adds the random vector; e.g. scale (1,1,1) plus v (0.5,2,0.3) ends at
			// (1.5,3,1.3).
			_endScale = relative ? (_t1.localScale + v) : v;
		}

		/// <summary>
		/// A target destroyed mid-tween only stops the updates; the action is not finished from
		/// here.
		/// </summary>
		protected override void OnExecute()
		{
			// Check null references
			if (_t1 == null) return; // Target destroyed

			// Update scale
			_t1.localScale = MathUtils.Ease(_startScale, _endScale, elapsedUnit, easingType, easingCurve);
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
