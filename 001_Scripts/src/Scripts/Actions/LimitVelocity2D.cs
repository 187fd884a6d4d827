/*
 * Clamps the speed of a 2D Rigidbody2D without changing its heading. OnExecute resolves the body
 * and both bounds through their optional Variables, then hands them to the static Execute, which
 * other code may call directly.
 */
namespace PelreLia {

	using System;
    using UnityEngine;

	[AddComponentMenu("")]
	[Help("en", "Limits the velocity of the specified 2D object.")]
	[Help("es", "Limita la velocidad del objeto 2D especificado.")]
	public sealed class LimitVelocity2D : Action {

		[SerializeField] private Rigidbody2D _target;
		[SerializeField] private Variable _targetVar;
		[SerializeField] private float _min;
		[SerializeField] private float _max = 1f;
		[SerializeField] private Variable _minVar;
		[SerializeField] private Variable _maxVar;

		protected override void OnReset() {
			_target = GetComponent<Rigidbody2D>();
		}

		protected override void OnExecute() {
			Rigidbody2D component = _targetVar.GetComponent<Rigidbody2D>(_target);
			Execute(component, _minVar.GetValue(_min), _maxVar.GetValue(_max));
		}

		public static void Execute(Rigidbody2D rb, float min, float max) {
			if (rb == null) {
				return;
			}
			// A still body is left alone, because a zero velocity has no direction to scale.
			// Example: (6, 8) with max 5 becomes (3, 4), and a slow but moving body is raised to
			// min.
			if (!Mathf.Approximately(rb.velocity.magnitude, 0f)) {
				float d = Mathf.Clamp(rb.velocity.magnitude, min, max);
				rb.velocity = (rb.velocity.normalized * d);
			}
		}
	}
}
