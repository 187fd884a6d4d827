/*
 * Clamps the speed of a 3D Rigidbody while keeping its direction. OnExecute resolves the body and
 * both bounds through their optional Variables, then calls the static Execute, which can also be
 * used on its own.
 */
namespace PelreLia {

	using System;
    using UnityEngine;

	[AddComponentMenu("")]
	[Help("es", "Limita la velocidad del objeto 3D especificado.")]
	[Help("en", "Limits the velocity of the specified 3D object.")]
	public sealed class LimitVelocity : Action {

		[SerializeField] private Rigidbody _target;
		[SerializeField] private Variable _targetVar;
		[SerializeField] private float _min;
		[SerializeField] private float _max = 1f;
		[SerializeField] private Variable _minVar;
		[SerializeField] private Variable _maxVar;

		protected override void OnReset() {
			_target = GetComponent<Rigidbody>();
		}

		protected override void OnExecute() {
			Rigidbody component = _targetVar.GetComponent<Rigidbody>(_target);
			Execute(component, _minVar.GetValue(_min), _maxVar.GetValue(_max));
		}

		public static void Execute(Rigidbody rb, float min, float max) {
			if (rb == null) {
				return;
			}
			// A body at rest is skipped, since a zero vector has no direction to rescale. Example:
			// a velocity of (3, 4, 0) with max 1 becomes (0.6, 0.8, 0), and a nonzero speed below
			// min is raised to min.
			if (!Mathf.Approximately(rb.velocity.magnitude, 0f)) {
				float d = Mathf.Clamp(rb.velocity.magnitude, min, max);
				rb.velocity = (rb.velocity.normalized * d);
			}
		}
	}
}
